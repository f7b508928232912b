// Stands in for UnityEngine.Resources. A prefab path gives a placeholder prefab (see DESIGN.md,
// Placeholders); sprites, textures and materials are blank assets named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        internal static void Reset() { s_Loaded.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) throw new ArgumentNullException("path");
            Type type = systemTypeInstance ?? typeof(GameObject);
            if (type == typeof(Object)) type = typeof(GameObject);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = (GameObject)Load(path, typeof(GameObject));
                return prefab == null ? null : prefab.GetComponent(type);
            }
            string key = type.FullName + ":" + path;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset != null) return asset;
            asset = Create(path, type);
            if (asset != null) s_Loaded[key] = asset;
            return asset;
        }

        static string LastPart(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        static Object Create(string path, Type type)
        {
            string name = LastPart(path);
            Object asset = null;
            // Any path gives a GameObject, Sprite, Texture or Material here, while Unity returns
            // null when the path holds no asset; any other type gives null.
            if (type == typeof(GameObject)) return Engine.LoadPrefab(path, name);
            if (type == typeof(Sprite)) asset = Sprite.Blank(name);
            else if (type == typeof(Texture2D) || type == typeof(Texture)) asset = Sprite.Blank(name).texture;
            else if (type == typeof(Material)) asset = new Material(Shader.Find("Sprites/Default"));
            if (asset != null) asset.name = name;
            return asset;
        }

        /// <summary>
        /// Empty here; Unity frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
