// A plain stand-in for the Unity engine: vectors, colours and the maths the scripts call.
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

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2})";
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// In this stub identity is just the default of a struct with no fields, unlike Unity,
        /// where identity is the quaternion (0, 0, 0, 1).
        /// </summary>
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color from, Color to, float t)
        {
            return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
        }

        public override string ToString()
        {
            return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
        }
    }

    public struct Rect
    {
        public float width;
        public float height;
    }

    public static class Mathf
    {
        /// <summary>
        /// t is clamped to [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }

        public static float Sin(float f)
        {
            return (float)System.Math.Sin(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so this stub never returns max, unlike Unity, whose float
            // Range can return max itself.
            return min + (max - min) * (float)generator.NextDouble();
        }

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}
