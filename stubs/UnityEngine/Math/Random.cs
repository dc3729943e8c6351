// Stand-in for UnityEngine's Random (engine not available outside Unity).

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        /// <summary>
        /// Reseeds System.Random, so a given seed yields System.Random's sequence here, not the
        /// numbers Unity's own generator gives for that seed.
        /// </summary>
        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        public static float value
        {
            get { return (float)(s_Random.Next(0x1000001) / (double)0x1000000); }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive * t + (1f - t) * maxInclusive;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                return (int)s_Random.NextInt64(minInclusive, maxExclusive);
            }
            if (minInclusive > maxExclusive)
            {
                return (int)(minInclusive - s_Random.NextInt64((long)minInclusive - maxExclusive));
            }
            return minInclusive;
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float a = Range(0f, 2f * Mathf.PI);
                float r = Mathf.Sqrt(1f - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get { return onUnitSphere * Mathf.Pow(value, 1f / 3f); }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float theta = Range(0f, 2f * Mathf.PI);
                float radius = Mathf.Sqrt(value);
                return new Vector2(radius * Mathf.Cos(theta), radius * Mathf.Sin(theta));
            }
        }
    }
}
