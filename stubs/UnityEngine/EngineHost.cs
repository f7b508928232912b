// The host's handle on the engine stand-in: the Player and the tests boot, feed and step the game
// through it (see DESIGN.md, The Player).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Called by SceneManager.LoadScene(name) at the end of that frame, once the old scene's
        // objects are destroyed: the host builds the new scene's root objects.
        public static Action<string> SceneLoader;

        // Where Debug.Log, LogWarning, LogError and LogException lines go.
        public static TextWriter Log = Console.Out;

        // Raised by Reset after the engine is cleared, so other stand-ins can drop their own state.
        public static event Action Resetting;

        // True once Quit ran.
        public static bool HasQuit { get; private set; }

        public static void Reset(string persistentDataPath)
        {
            Engine.Clear();
            Time.Reset();
            Input.Reset();
            Random.Reset();
            Resources.Reset();
            Shader.Reset();
            EventSystems.EventSystem.Reset();
            SceneManagement.SceneManager.Reset();
            Application.Reset(persistentDataPath);
            if (!string.IsNullOrEmpty(persistentDataPath)) Directory.CreateDirectory(persistentDataPath);
            PlayerPrefs.Load();
            EngineData.Load();
            HasQuit = false;
            Action handler = Resetting;
            if (handler != null) handler();
        }

        public static GameObject CreatePlaceholder(string name, Transform parent, params Type[] components)
        {
            return Engine.CreatePlaceholder(name, parent, components);
        }

        public static void Step() { Engine.Step(); }

        // Runs whole frames until this much unscaled time has passed.
        public static void Run(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds - 1E-06;
            while (Time.s_UnscaledTime < end) Engine.Step();
        }

        public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }

        public static void PressKeyUp(KeyCode key) { Input.PressKeyUp(key); }

        public static void SetFocus(bool focus)
        {
            Engine.SendApplicationMessage(Messages.OnApplicationFocus, focus);
        }

        public static void SetPause(bool pause) { Engine.SendApplicationMessage(Messages.OnApplicationPause, pause); }

        public static void Quit()
        {
            if (HasQuit) return;
            HasQuit = true;
            Engine.SendApplicationMessage(Messages.OnApplicationQuit, null);
            PlayerPrefs.Save();
        }

        public static IEnumerable<GameObject> Roots() { return Engine.Roots(); }
    }
}
