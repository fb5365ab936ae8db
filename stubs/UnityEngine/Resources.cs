// Stand-in for UnityEngine.Resources: Load gives the prefab the host registered under that name (null for any other name); the list is emptied at each engine reset.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        static Resources() { EngineLoop.OnReset += prefabs.Clear; }

        /// <summary>For the host: makes a prefab loadable by that name.</summary>
        public static void Register(string name, Object prefab) { prefabs[name] = prefab; }

        public static Object Load(string path) { return prefabs.TryGetValue(path, out Object o) ? o : null; }

        public static void UnloadUnusedAssets() { }
    }
}
