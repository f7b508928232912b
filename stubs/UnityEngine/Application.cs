// Stands in for UnityEngine.Application, Screen and Debug.
using System;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static string s_PersistentDataPath = "";

        public static event LogCallback logMessageReceived;

        internal static void Reset(string persistentDataPath)
        {
            s_PersistentDataPath = persistentDataPath ?? "";
            targetFrameRate = -1;
            runInBackground = false;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }

        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always reports a local network connection in this stub, whatever the machine's state;
        /// Unity reports the device's actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Screen width and height are fixed at 1080 by 1920 in this stub; Unity reports the
        /// current display's size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Debug
    {
        static void Write(string line, LogType type)
        {
            System.IO.TextWriter log = EngineHost.Log ?? Console.Out;
            log.WriteLine(line);
            Application.RaiseLog(line, "", type);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(Text(message), LogType.Log); }
        public static void LogWarning(object message) { Write("[Warning] " + Text(message), LogType.Warning); }
        public static void LogError(object message) { Write("[Error] " + Text(message), LogType.Error); }
        public static void LogException(Exception exception) { Write("[Exception] " + exception, LogType.Exception); }
    }
}
