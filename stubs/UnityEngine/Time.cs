// Part of the stand-in for the Unity engine: Time, driven by Engine.Tick.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static float scaledDelta;
        internal static bool inFixed;

        /// Inside FixedUpdate and physics: fixedDeltaTime.
        public static float deltaTime => inFixed ? fixedDeltaTime : scaledDelta;
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            scaledDelta = seconds * scale;
            time += scaledDelta;
            unscaledTime += seconds;
            // This advances only by each frame's given seconds, not by the wall clock, unlike
            // Unity, where it changes even within a frame.
            realtimeSinceStartup += seconds;
        }

        internal static void Reset()
        {
            scale = 1f;
            fixedDeltaTime = 0.02f;
            scaledDelta = unscaledDeltaTime = 0;
            time = unscaledTime = realtimeSinceStartup = 0;
            frameCount = 0;
            inFixed = false;
        }
    }
}
