// Stand-in for UnityEngine: Random, Unity's random helpers (int Range excludes max, float Range includes it).
using System;

namespace UnityEngine
{
    public static class Random
    {
        // Fixed seed, re-seeded on every Engine.Reset so runs and tests repeat.
        private const int DefaultSeed = 12345;
        private static System.Random rng = new System.Random(DefaultSeed);

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            Engine.OnReset += () => rng = new System.Random(DefaultSeed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive == minInclusive) return minInclusive;
            if (maxExclusive > minInclusive) return rng.Next(minInclusive, maxExclusive);
            return rng.Next(maxExclusive + 1, minInclusive + 1);
        }

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = rng.NextDouble() * 2 * Math.PI;
                double r = Math.Sqrt(rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }
    }
}
