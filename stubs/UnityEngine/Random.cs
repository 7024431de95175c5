// Stand-in for UnityEngine (engine core): Random, the game's seeded generator. A xorshift128 generator
// with a saveable 4-int state; deterministic from InitState. Written from the project's callers.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            public int s0;
            public int s1;
            public int s2;
            public int s3;
        }

        static State current = Seeded(Environment.TickCount);

        static State Seeded(int seed)
        {
            var s = new State { s0 = seed };
            s.s1 = (int)(1812433253u * (uint)s.s0 + 1u);
            s.s2 = (int)(1812433253u * (uint)s.s1 + 1u);
            s.s3 = (int)(1812433253u * (uint)s.s2 + 1u);
            return s;
        }

        public static void InitState(int seed)
        {
            current = Seeded(seed);
        }

        public static State state
        {
            get { return current; }
            set { current = value; }
        }

        static uint Next()
        {
            uint t = (uint)current.s0;
            t ^= t << 11;
            t ^= t >> 8;
            uint w = (uint)current.s3;
            current.s0 = current.s1;
            current.s1 = current.s2;
            current.s2 = current.s3;
            w = w ^ (w >> 19) ^ t;
            current.s3 = (int)w;
            return w;
        }

        // In [0, 1], both ends included.
        public static float value => (Next() & 0x7FFFFF) / 8388607f;

        // Top excluded; equal bounds give min.
        public static int Range(int minInclusive, int maxExclusive)
        {
            long span = (long)maxExclusive - minInclusive;
            if (span == 0)
            {
                return minInclusive;
            }
            long step = (long)(Next() % (ulong)Math.Abs(span));
            return (int)(span > 0 ? minInclusive + step : minInclusive - step);
        }

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive * (1f - t) + maxInclusive * t;
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, 2f * Mathf.PI);
                float radius = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Mathf.Lerp(hueMin, hueMax, value);
            float s = Mathf.Lerp(saturationMin, saturationMax, value);
            float v = Mathf.Lerp(valueMin, valueMax, value);
            return Color.HSVToRGB(h, s, v);
        }
    }
}
