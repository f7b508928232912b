// Stands in for UnityEngine.SceneManagement: LoadScene hands the scene to the host's
// EngineHost.SceneLoader at the end of the frame, after the old scene's objects are destroyed.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
    }

    public struct Scene
    {
        internal string m_Name;

        public string name { get { return m_Name ?? ""; } }

        /// <summary>
        /// Scenes compare by name here, where Unity compares their handle.
        /// </summary>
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

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        /// <summary>
        /// mode is ignored, and only Single is declared; Unity's LoadSceneMode also has Additive.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.s_PendingScene = sceneName; }
    }
}
