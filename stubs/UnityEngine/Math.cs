// Stand-in for the Unity engine's value types and static services: Vector2, Vector3, Color,
// Mathf, Random, Time, Screen and Application.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float p_x, float p_y) { x = p_x; y = p_y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 left => new Vector2(-1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float p_x, float p_y, float p_z) { x = p_x; y = p_y; z = p_z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float p_r, float p_g, float p_b, float p_a = 1f) { r = p_r; g = p_g; b = p_b; a = p_a; }
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();
        /// <summary>
        /// Here value is never 1 and the float Range never reaches max; in Unity both ends are
        /// inclusive.
        /// </summary>
        public static float value => (float)s_random.NextDouble();
        public static float Range(float min, float max) => min + (max - min) * value;
        public static int Range(int min, int max) => max <= min ? min : s_random.Next(min, max);

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, 2f * MathF.PI);
                float radius = MathF.Sqrt(value);
                return new Vector2(MathF.Cos(angle) * radius, MathF.Sin(angle) * radius);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// A plain field that EngineLoop.Step sets on each step; in Unity it is read-only.
        /// </summary>
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width = 750;
        public static int height = 1334;
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
    }
}
