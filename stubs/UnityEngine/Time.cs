// Stand-in for UnityEngine.Time (engine not available outside Unity): each frame advances game time by 1/60 s times timeScale.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        public const float FrameStep = 1f / 60f;
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        /// <summary>
        /// Each frame counts a fixed 1/60 s, however much real time passed; Unity measures the real
        /// frame time.
        /// </summary>
        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = FrameStep;
            unscaledTime += FrameStep;
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
        }
    }
}
