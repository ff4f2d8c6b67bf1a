// The start: the host's part of the Unity player. It makes the GameManager object with its
// components, steps frames, reads typed lines and prints the screen as text after each.
//   Method args...   calls that public method of GameManager_ControlCenter, as a scene button does
//   tap NAME [N]     clicks the UIButton on the (N-th) visible object named NAME
//   wait SECONDS     lets game time pass
//   set NAME VALUE   sets a GameManager field (an Inspector value), an Application value or the
//                    ad service's showResult
// Arguments NAME=VALUE are set before the first frame, as the Inspector would.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static GameManager_ControlCenter Manager;

    public static void Main(string[] args)
    {
        Start(args);
        Console.Write(ScreenText.Read());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.Write(ScreenText.Read());
        }
    }

    /// <summary>A new start of the program: the scene's GameManager, then its first frame.</summary>
    public static GameManager_ControlCenter Start(params string[] settings)
    {
        Engine.Reset();
        // Application values first, as the new GameManager's Awake already reads them.
        string[][] pairs = settings.Where(s => s.Contains('=')).Select(s => s.Split('=', 2)).ToArray();
        foreach (string[] pair in pairs.Where(p => typeof(Application).GetField(p[0]) != null)) Set(pair[0], pair[1]);
        GameObject root = new GameObject("GameManager");
        Manager = root.AddComponent<GameManager_ControlCenter>();
        foreach (string[] pair in pairs.Where(p => typeof(Application).GetField(p[0]) == null)) Set(pair[0], pair[1]);
        Engine.Step(0.02f);
        return Manager;
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                Engine.Wait(float.Parse(words[1]));
                return;
            case "tap":
                ScreenText.Find(words[1])[words.Length > 2 ? int.Parse(words[2]) : 0].GetComponent<UIButton>().Click();
                break;
            case "set":
                Set(words[1], words[2]);
                break;
            default:
                Call(words[0], words.Skip(1).ToArray());
                break;
        }
        Engine.Step(0.02f);
    }

    static void Call(string name, string[] words)
    {
        MethodInfo method = typeof(GameManager_ControlCenter).GetMethods()
            .First(m => m.Name == name && words.Length <= m.GetParameters().Length && words.Length >= m.GetParameters().Count(p => !p.IsOptional));
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = parameters.Select((p, i) => i < words.Length ? Convert(words[i], p.ParameterType) : p.DefaultValue).ToArray();
        if (method.Invoke(Manager, values) is IEnumerator routine) Manager.StartCoroutine(routine);
    }

    static void Set(string name, string value)
    {
        FieldInfo field = typeof(GameManager_ControlCenter).GetField(name) ?? typeof(Application).GetField(name)
            ?? typeof(UnityEngine.Advertisements.Advertisement).GetField(name);
        field.SetValue(field.IsStatic ? null : Manager, Convert(value, field.FieldType));
    }

    static object Convert(string word, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, word) : System.Convert.ChangeType(word, type, System.Globalization.CultureInfo.InvariantCulture);
    }
}
