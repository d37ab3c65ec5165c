// Stand-in for Unity's Random: random numbers from one seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>A random number in 0..1, both ends included.</summary>
        public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));

        /// <summary>A random float in min..max, both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        /// <summary>A random int in min..max-1 (min when they are equal; max+1..min when min is greater).</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    var v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
