// Stand-in for UnityEngine.Resources: data files from <binaries>/Resources/<path>.<extension> as
// TextAssets; art and sound as blank placeholders; a prefab path builds a prefab (see Prefabs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        // loaded once a path and type
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (s_loaded.TryGetValue(key, out Object found)) return found;
            string name = Path.GetFileName(path);
            // Art paths never give null here; Unity gives null where no asset exists.
            Object asset;
            if (type == typeof(TextAsset)) asset = LoadText(path);
            else if (type == typeof(Sprite)) asset = Sprite.Blank(name);
            else if (type == typeof(Texture2D)) asset = new Texture2D(100, 100) { name = name };
            else if (type == typeof(AudioClip)) asset = new AudioClip { name = name };
            else
            {
                GameObject root = Prefabs.Load(path);
                asset = type == typeof(GameObject) ? root : root.GetComponent(type);
            }
            s_loaded[key] = asset;
            return asset;
        }

        static TextAsset LoadText(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, name + ".*"))
                if (Path.GetFileNameWithoutExtension(file) == name)
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
            return null;
        }

        /// <summary>
        /// Does nothing here; Unity's call unloads assets nothing references, while this stub keeps
        /// them all cached.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}
