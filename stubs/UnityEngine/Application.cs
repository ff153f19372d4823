// Part of the stand-in for the Unity engine: Application, Handheld, Screen, QualitySettings and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// One folder per process under the system temp path, whereas Unity's persistent folder is
        /// a fixed per-app place that keeps its files between runs.
        /// </summary>
        static readonly string dataPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);

        /// <summary>
        /// Always English here; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Fixed here; Unity returns the version set in the player settings.
        /// </summary>
        public static string version => "1.0";
        public static string identifier => "com.example.games";
        /// A temp directory, created on first use.
        public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } }

        /// The URLs OpenURL was asked to open, in order; nothing is opened.
        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url) => OpenedURLs.Add(url);

        /// Set by Quit; the process keeps running.
        public static bool HasQuit { get; private set; }
        public static void Quit() => HasQuit = true;

        internal static void Reset()
        {
            targetFrameRate = -1;
            OpenedURLs.Clear();
            HasQuit = false;
            Handheld.VibrateCount = 0;
        }
    }

    /// The device vibration: counts the calls.
    public static class Handheld
    {
        public static int VibrateCount;
        public static void Vibrate() => VibrateCount++;
    }


    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
        Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hindi = 43
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080x1920 here; Unity reports the current resolution.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static ShadowQuality shadows { get; set; }
        public static ShadowResolution shadowResolution { get; set; }
        public static ShadowProjection shadowProjection { get; set; }
        public static ShadowmaskMode shadowmaskMode { get; set; }
        public static float shadowDistance { get; set; }
        public static float shadowNearPlaneOffset { get; set; }
        public static int shadowCascades { get; set; }
    }

    public enum ShadowQuality { Disable, HardOnly, All }
    public enum ShadowResolution { Low, Medium, High, VeryHigh }
    public enum ShadowProjection { CloseFit, StableFit }
    public enum ShadowmaskMode { Shadowmask, DistanceShadowmask }

    /// Log output goes to stderr only when UNITY_STANDIN_LOG is set; exceptions always go to stderr.
    public static class Debug
    {
        static readonly bool verbose = Environment.GetEnvironmentVariable("UNITY_STANDIN_LOG") != null;

        public static void Log(object message) { if (verbose) Console.Error.WriteLine(message); }
        /// <summary>
        /// Goes through Log, so errors print only when the variable is set; Unity always logs them.
        /// </summary>
        public static void LogError(object message) => Log(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
        /// <summary>
        /// Draws nothing; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
