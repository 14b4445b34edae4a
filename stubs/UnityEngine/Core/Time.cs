// Stand-in for the Unity engine (a host that is not rebuilt): Time, advanced by EngineHost once a frame.
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Tracks frame time from the host's calls to Advance, which adds the scaled frame time but
    /// never caps deltaTime at maximumDeltaTime, unlike Unity, which limits each frame's deltaTime
    /// to it.
    /// </summary>
    public static class Time
    {
        static readonly Stopwatch s_Real = Stopwatch.StartNew();
        static float s_TimeScale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)s_Real.Elapsed.TotalSeconds; } }
        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float unscaled)
        {
            unscaledDeltaTime = unscaled;
            deltaTime = unscaled * s_TimeScale;
            time += deltaTime;
        }
        internal static void ResetClock()
        {
            time = deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
        }
    }
}
