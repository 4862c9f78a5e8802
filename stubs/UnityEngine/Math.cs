// Stand-in for the Unity engine (UnityEngine): vectors, colours, rects, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return "(" + Format.Number(x) + ", " + Format.Number(y) + ", " + Format.Number(z) + ")";
        }
    }

    /// <summary>
    /// Holds only the Euler angles it was made from: the stand-in draws nothing.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1); } }
        public static Color magenta { get { return new Color(1, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString()
        {
            return "RGBA(" + Format.Number(r) + ", " + Format.Number(g) + ", " + Format.Number(b) + ", " + Format.Number(a) + ")";
        }
    }

    public struct Rect
    {
        public float width { get; set; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            // System's Math.Clamp throws when min is above max, where Unity's Mathf.Clamp returns
            // a value without throwing.
            return Math.Clamp(value, min, max);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0, 1);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// As in Unity, the int version never returns max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        internal static float value
        {
            get { return (float)random.NextDouble(); }
        }
    }

    internal static class Format
    {
        public static string Number(float value)
        {
            // Drops trailing zeros and keeps up to two decimals, so a vector prints as (0, 0, -10)
            // and red as RGBA(1, 0, 0, 1), while Unity prints a fixed count of decimals.
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
