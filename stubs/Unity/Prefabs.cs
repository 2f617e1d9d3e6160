// Part of the Unity stand-in: the prefab assets are missing, so a prefab is built from the component
// type its path names. Every empty public or [SerializeField] field of a component, GameObject,
// Transform or art type (and arrays / lists of them: 3 objects or 10 placeholders, or the length
// the code gave) gets a new child object named after the field carrying that component, or a
// blank placeholder; the children's own fields are filled the same way. A field of the type of an
// ancestor in this chain stays empty. The stand-in's own components get only their public fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Prefabs
    {
        const int ArrayLength = 3;
        const int ArtArrayLength = 10;     // art arrays are often indexed by a table row; placeholders cost nothing
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

        // the prefab asset for a path (built once, never live itself)
        internal static GameObject Load(string path)
        {
            if (s_prefabs.TryGetValue(path, out GameObject root)) return root;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Host.BeginBuild();
            try
            {
                root = Build(FindType(name), name);
                s_prefabs[path] = root;
                Host.prefabBuilt?.Invoke(path, root);     // what it adds is part of the asset too
            }
            finally { Host.EndBuild(); }
            return root;
        }

        // a component type of the game (or the stand-in) by its name
        static Type FindType(string name)
        {
            return Host.Types().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        // called between Host.BeginBuild and EndBuild
        internal static GameObject Build(Type componentType, string name)
        {
            var go = new GameObject(name);
            if (componentType != null && componentType != typeof(Transform) && componentType != typeof(RectTransform))
                Fill(go.AddComponent(componentType), new List<Type> { componentType });
            return go;
        }

        static void Fill(Component owner, List<Type> ancestors)
        {
            foreach (FieldInfo f in Cloner.SerializedFields(owner.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(Object).Assembly && !f.IsPublic) continue;
                Type type = f.FieldType;
                object value = f.GetValue(owner);
                if (type.IsArray && type.GetArrayRank() == 1 && Fillable(type.GetElementType(), ancestors))
                {
                    // an array the code sized keeps its length
                    var array = value as Array;
                    if (array == null || array.Length == 0) array = Array.CreateInstance(type.GetElementType(), IsArt(type.GetElementType()) ? ArtArrayLength : ArrayLength);
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null) array.SetValue(Make(type.GetElementType(), f.Name + "[" + i + "]", owner, ancestors), i);
                    f.SetValue(owner, array);
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Fillable(type.GetGenericArguments()[0], ancestors))
                {
                    var list = (IList)value ?? (IList)Activator.CreateInstance(type);
                    for (int i = list.Count; i < ArrayLength; i++) list.Add(Make(type.GetGenericArguments()[0], f.Name + "[" + i + "]", owner, ancestors));
                    f.SetValue(owner, list);
                }
                else if (value == null && Fillable(type, ancestors)) f.SetValue(owner, Make(type, f.Name, owner, ancestors));
            }
        }

        static bool IsArt(Type type) { return type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(AudioClip); }

        static bool Fillable(Type type, List<Type> ancestors)
        {
            if (IsArt(type) || type == typeof(GameObject)) return true;
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !ancestors.Contains(type);
        }

        static object Make(Type type, string name, Component owner, List<Type> ancestors)
        {
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture2D)) return new Texture2D(100, 100) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            var child = new GameObject(name);
            child.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject)) return child;
            if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
            Component c = child.AddComponent(type);
            Fill(c, ancestors.Concat(new[] { type }).ToList());
            return c;
        }
    }
}
