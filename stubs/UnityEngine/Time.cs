// Part of the stand-in for the Unity engine: Time, driven by Engine.Tick.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f, fixedDelta = 0.02f;
        static float scaledDelta, unscaledDelta;
        internal static bool inFixed;

        public static float deltaTime => inFixed ? fixedDelta : scaledDelta;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float smoothDeltaTime => scaledDelta;
        public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value; } }
        public static float fixedUnscaledDeltaTime => fixedDelta;
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedTime => time;
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static int frameCount { get; private set; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        static float levelLoadTime;

        internal static void BeginFrame(float seconds)
        {
            frameCount++;
            unscaledDelta = seconds;
            scaledDelta = seconds * scale;
            time += scaledDelta;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
        }

        internal static void LevelLoaded() => levelLoadTime = time;

        internal static void Reset()
        {
            scale = 1f;
            fixedDelta = 0.02f;
            scaledDelta = unscaledDelta = 0;
            time = unscaledTime = realtimeSinceStartup = levelLoadTime = 0;
            frameCount = 0;
            inFixed = false;
        }
    }
}
