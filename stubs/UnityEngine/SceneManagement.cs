// Stands in for UnityEngine.SceneManagement: LoadScene hands the scene to the host's
// EngineHost.SceneLoader at the end of the frame, after the old scene's objects are destroyed.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal string m_Name;

        public string name { get { return m_Name ?? ""; } }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public int buildIndex { get { return -1; } }
        public bool isLoaded { get { return m_Name != null; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public bool IsValid() { return m_Name != null; }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Engine.Roots())
            {
                if (!go.m_DontDestroyOnLoad) roots.Add(go);
            }
            return roots.ToArray();
        }

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Name == rhs.m_Name; }
        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Name != rhs.m_Name; }
        public override bool Equals(object other) { return other is Scene s && s == this; }
        public override int GetHashCode() { return name.GetHashCode(); }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static void Reset()
        {
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }

        internal static void RaiseSceneLoaded(string name)
        {
            UnityAction<Scene, LoadSceneMode> handler = sceneLoaded;
            if (handler != null) handler(new Scene { m_Name = name }, LoadSceneMode.Single);
        }

        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return 2; } }

        public static Scene GetActiveScene() { return new Scene { m_Name = Engine.s_ActiveScene }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.s_PendingScene = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName, mode);
            return new AsyncOperation();
        }
    }
}
