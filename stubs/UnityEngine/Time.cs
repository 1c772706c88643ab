// Stand-in for UnityEngine.Time (Unity engine), driven by the frame loop.
namespace UnityEngine
{
    public static class Time
    {
        private static float sTimeScale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Read-only here, unlike Unity, where Time.fixedDeltaTime can also be set.
        /// </summary>
        public static float fixedDeltaTime { get { return FrameLoop.FixedStep; } }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return sTimeScale; }
            set { sTimeScale = value; }
        }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * sTimeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            sTimeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }
}
