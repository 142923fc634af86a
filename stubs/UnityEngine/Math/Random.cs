// Plain stand-in for Unity's Random (UnityEngine): seedable, backed by System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The max is exclusive.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        // The max is inclusive.
        public static float Range(float min, float max)
        {
            float t = generator.Next(0, 16777217) / 16777216f;
            return min + (max - min) * t;
        }
    }
}
