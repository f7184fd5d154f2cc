// Stands in for Unity's Application, Screen, SystemInfo, Input and Debug. The stand-in device is a
// 1080x1920 phone in English running version 1.0 of the app; the paths, platform, device id and internet
// reachability are settings that the host or a test sets (EngineHost.SetPaths, EngineHost.Device).
using System;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer, tvOS }
    public enum SystemLanguage { English }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum KeyCode { Space }

    /// <summary>The device the game runs on, as the host or a test sets it.</summary>
    public class DeviceSettings
    {
        public RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public NetworkReachability internet = NetworkReachability.ReachableViaLocalAreaNetwork;
        public string deviceId = "stand-in-device";
    }

    public static class Application
    {
        internal static string dataPathValue = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
        internal static string persistentDataPathValue = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent");
        public static string dataPath => dataPathValue;
        public static string persistentDataPath => persistentDataPathValue;
        public static RuntimePlatform platform => EngineHost.Device.platform;
        public static string version => "1.0";
        public static string identifier => "com.example.cookinggame";
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => EngineHost.Device.internet;
        /// <summary>Every URL the game asked the device to open.</summary>
        public static readonly System.Collections.Generic.List<string> OpenedUrls = new System.Collections.Generic.List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => EngineHost.Device.deviceId;
    }

    /// <summary>No keyboard or touch device: nothing is ever pressed; taps reach the game through its buttons.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Write("Log: " + message);
        public static void LogWarning(object message) => EngineHost.Write("Warning: " + message);
        public static void LogError(object message) => EngineHost.Write("Error: " + message);
        public static void LogException(Exception e) => EngineHost.Write("Exception: " + e);
    }
}
