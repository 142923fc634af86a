// Plain stand-in for Unity's Resources (UnityEngine): Resources/<path>.txt beside the game, as a TextAsset or a prefab template.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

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
            if (systemTypeInstance == typeof(TextAsset))
            {
                TextAsset asset = new TextAsset();
                asset.text = File.ReadAllText(file);
                return asset;
            }
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab))
            {
                prefab = PrefabLoader.Build(path, File.ReadAllLines(file));
                prefabs[path] = prefab;
            }
            return prefab;
        }

        internal static void ClearCache()
        {
            prefabs.Clear();
        }
    }
}
