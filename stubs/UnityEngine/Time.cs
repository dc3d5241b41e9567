// Stand-in for the Unity engine's Time; a plain stand-in, not the engine itself.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; } = 1f / 30f;
        internal const float Epsilon = 1e-4f; // due times within this count as reached (float rounding)
        static double t, levelT;
        public static float time => (float)t;
        public static float timeSinceLevelLoad { get => (float)levelT; internal set => levelT = value; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            t += (double)dt * timeScale;
            levelT += (double)dt * timeScale;
            frameCount++;
        }
        internal static void Reset()
        {
            t = levelT = 0;
            frameCount = 0;
            timeScale = 1f;
            deltaTime = Engine.FixedStep;
        }
    }
}
