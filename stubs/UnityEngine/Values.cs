// Stand-in for the Unity engine (not Unity's code): its value types and maths (vectors, rotation,
// colours, bounds, Mathf, Random) and the key and text-anchor names this game uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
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

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        /// <summary>
        /// t is not clamped here, so values outside 0 to 1 extrapolate, unlike Unity's
        /// Vector3.Lerp, which clamps t to that range.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        // A critically damped spring towards target, reaching it in about smoothTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unlike Unity's SmoothDamp, this stub takes no maxSpeed and has no check that stops
            // the result overshooting the target.
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float x = omega * Time.deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = current - target;
            Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            return target + (change + temp) * decay;
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        // Degrees about z, then x, then y.
        public static Quaternion Euler(Vector3 euler)
        {
            double rad = Math.PI / 360;
            float cx = (float)Math.Cos(euler.x * rad), sx = (float)Math.Sin(euler.x * rad);
            float cy = (float)Math.Cos(euler.y * rad), sy = (float)Math.Sin(euler.y * rad);
            float cz = (float)Math.Cos(euler.z * rad), sz = (float)Math.Sin(euler.z * rad);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min
        {
            get { return center - size / 2; }
        }

        public Vector3 max
        {
            get { return center + size / 2; }
        }
    }

    public static class Mathf
    {
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        // Halves go to the even number, as in Unity.
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>
        /// A seed gives the sequence of System.Random, not the one Unity's generator gives for the
        /// same seed.
        /// </summary>
        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        // The maximum is exclusive for ints.
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        // The maximum is inclusive for floats.
        public static float Range(float min, float max)
        {
            return min + (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min);
        }
    }

    /// <summary>
    /// Only these keys exist, numbered from zero in this order, unlike Unity's KeyCode, whose
    /// values follow character codes (Backspace is 8) and which names many more keys.
    /// </summary>
    public enum KeyCode
    {
        Backspace, Return, Q, W, A, S, D, LeftArrow, RightArrow, LeftShift, RightShift, LeftControl, LeftAlt, RightAlt
    }

    public enum TextAnchor
    {
        MiddleLeft, MiddleRight
    }
}
