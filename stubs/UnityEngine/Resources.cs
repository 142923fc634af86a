// Plain stand-in for Unity's Resources (UnityEngine): Resources/<path>.txt beside the game, as a TextAsset or a prefab template.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // Untyped, a file with tabs (a data table) is a TextAsset and any other a prefab.
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            if (systemTypeInstance == typeof(TextAsset) || (systemTypeInstance == typeof(Object) && !prefabs.ContainsKey(path) && File.ReadAllText(file).Contains('\t')))
            {
                TextAsset asset = new TextAsset();
                asset.name = Path.GetFileName(path);
                asset.text = File.ReadAllText(file);
                return asset;
            }
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab))
            {
                prefab = PrefabLoader.Build(path, File.ReadAllLines(file), template => prefabs[path] = template);
            }
            return typeof(Component).IsAssignableFrom(systemTypeInstance) ? (Object)prefab.GetComponent(systemTypeInstance) : prefab;
        }

        internal static void ClearCache()
        {
            prefabs.Clear();
        }
    }
}
