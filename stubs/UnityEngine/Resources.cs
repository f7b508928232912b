// Stands in for UnityEngine.Resources. A prefab path gives a placeholder prefab (see DESIGN.md,
// Placeholders); sprites, textures, materials and clips are blank assets named after the path;
// text assets are read from the Resources folder beside the build when the file is there.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset { get { return m_Asset; } }
    }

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
            if (type == typeof(GameObject)) return Engine.LoadPrefab(path, name);
            if (type == typeof(Sprite)) asset = Sprite.Blank(name);
            else if (type == typeof(Texture2D) || type == typeof(Texture)) asset = Sprite.Blank(name).texture;
            else if (type == typeof(Material)) asset = new Material(Shader.Find("Sprites/Default"));
            else if (type == typeof(AudioClip)) asset = AudioClip.Blank(name);
            else if (type == typeof(Font)) asset = new Font(name);
            else if (type == typeof(Shader)) asset = Shader.Find(path);
            else if (type == typeof(TextAsset)) asset = ReadText(path);
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) asset = ScriptableObject.CreateInstance(type);
            if (asset != null) asset.name = name;
            return asset;
        }

        static TextAsset ReadText(string path)
        {
            foreach (string extension in new[] { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".yaml", "" })
            {
                string file = Path.Combine(EngineData.Folder, path + extension);
                if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file));
            }
            return null;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path, type);
            return request;
        }

        public static Object[] LoadAll(string path) { return new Object[0]; }

        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

        public static Object[] LoadAll(string path, Type systemTypeInstance) { return new Object[0]; }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
