// Stand-in for the scene that is not written, and for Resources: a component's public fields that
// the scene would have set get blank objects named after the field, tables come from
// Assets/Data/<Type>.json, and Resources.LoadAll gives one blank asset per placeholder file.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    static class BlankScene
    {
        internal static void Fill(MonoBehaviour owner)
        {
            // Only the game's own scripts take their references from the scene.
            if (owner.GetType().Assembly == typeof(BlankScene).Assembly) return;
            foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = f.GetValue(owner);
                if (value == null && IsSceneType(f.FieldType))
                {
                    f.SetValue(owner, Make(f.FieldType, f.Name, owner));
                }
                else if (value is IList list && f.FieldType != typeof(string))
                {
                    Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments().FirstOrDefault();
                    if (element == null || !IsSceneType(element)) continue;
                    for (int i = 0; i < list.Count; i++)
                        if (list[i] == null) list[i] = Make(element, f.Name + "[" + i + "]", owner);
                }
            }
        }

        static bool IsSceneType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || typeof(ScriptableObject).IsAssignableFrom(t);
        }

        static object Make(Type type, string name, MonoBehaviour owner)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return LoadTable(type);
            GameObject go = new GameObject(name);
            go.transform.parent = owner.transform;
            if (type == typeof(GameObject))
            {
                go.SetActive(false);
                go.shownByCode = false;
                return go;
            }
            return type == typeof(Transform) ? go.transform : go.AddComponent(type);
        }

        static object LoadTable(Type type)
        {
            string file = Path.Combine(Application.dataPath, "Data", type.Name + ".json");
            object table = File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file), type) : Activator.CreateInstance(type);
            ((Object)table).name = type.Name;
            return table;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Unity searches every Resources folder and loads the real assets. Here only
        /// Assets/Resources/path is read, in ordinal name order, and each file gives an object that
        /// carries just its name. A GameObject made this way stays out of the scene list.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal)
                .Select(n =>
                {
                    T asset = typeof(T) == typeof(GameObject) ? (T)(object)new GameObject(n, false) : (T)Activator.CreateInstance(typeof(T));
                    asset.name = n;
                    return asset;
                }).ToArray();
        }
    }
}
