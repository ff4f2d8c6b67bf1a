// Stand-in for NGUI's EventDelegate: a target, a method name and its parameters, run by reflection.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public class Parameter
    {
        public object value;
        public System.Type expectedType = typeof(void);
    }

    readonly MonoBehaviour target;
    readonly MethodInfo method;
    public Parameter[] parameters { get; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        parameters = new Parameter[method.GetParameters().Length];
        for (int i = 0; i < parameters.Length; i++) parameters[i] = new Parameter();
    }

    public void Execute()
    {
        object[] args = new object[parameters.Length];
        for (int i = 0; i < args.Length; i++) args[i] = parameters[i].value;
        method.Invoke(target, args);
    }

    public static void Add(List<EventDelegate> list, EventDelegate del) { list.Add(del); }

    public static void Execute(List<EventDelegate> list)
    {
        // Unlike NGUI, this stub has no one-shot delegates to drop after they run; every delegate
        // runs on each call.
        foreach (EventDelegate del in list.ToArray()) del.Execute();
    }
}
