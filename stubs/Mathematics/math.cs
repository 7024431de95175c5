// Stand-in for Unity.Mathematics.math: the static maths functions the project calls.
// Written from the project's callers; real maths (round is half-to-even, clamp is max(a, min(b, x))).
using System;

namespace Unity.Mathematics
{
    public static class math
    {
        public const float PI = 3.14159265358979323846f;

        public static int min(int x, int y) => x < y ? x : y;
        public static float min(float x, float y) => x < y ? x : y;
        public static double min(double x, double y) => x < y ? x : y;
        public static int max(int x, int y) => x > y ? x : y;
        public static float max(float x, float y) => x > y ? x : y;
        public static double max(double x, double y) => x > y ? x : y;

        public static int clamp(int x, int a, int b) => max(a, min(b, x));
        public static float clamp(float x, float a, float b) => max(a, min(b, x));
        public static double clamp(double x, double a, double b) => max(a, min(b, x));
        public static float2 clamp(float2 x, float2 a, float2 b) => new float2(clamp(x.x, a.x, b.x), clamp(x.y, a.y, b.y));

        public static float abs(float x) => Math.Abs(x);
        public static float sqrt(float x) => MathF.Sqrt(x);
        public static float pow(float x, float y) => MathF.Pow(x, y);
        public static float round(float x) => MathF.Round(x);
        public static float3 round(float3 x) => new float3(round(x.x), round(x.y), round(x.z));
        public static float sin(float x) => MathF.Sin(x);
        public static float2 sin(float2 x) => new float2(sin(x.x), sin(x.y));
        public static float cos(float x) => MathF.Cos(x);
        public static float atan2(float y, float x) => MathF.Atan2(y, x);
        public static float degrees(float x) => x * (180f / PI);
        public static float3 lerp(float3 x, float3 y, float s) => new float3(x.x + s * (y.x - x.x), x.y + s * (y.y - x.y), x.z + s * (y.z - x.z));
    }
}
