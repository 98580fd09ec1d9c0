// Stand-in for the Unity engine's value types, maths and Inspector attributes (UnityEngine): only the
// members the game's scripts call.
using System;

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

        public static Vector2 up { get { return new Vector2(0f, 1f); } }
        public static Vector2 right { get { return new Vector2(1f, 0f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public void Set(float newX, float newY)
        {
            x = newX;
            y = newY;
        }

        public static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static Vector2 operator /(Vector2 a, float d)
        {
            return new Vector2(a.x / d, a.y / d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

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

        // Equal when closer than 1e-5, as in the engine.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 && this == (Vector3)other;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }

        // A critically damped spring towards target that takes about smoothTime to get there.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unlike Unity, smoothTime has no 0.0001 floor here, so zero gives infinities. There
            // is also no maxSpeed limit, and nothing stops the result from overshooting target.
            float omega = 2f / smoothTime;
            float step = omega * Time.deltaTime;
            float decay = 1f / (1f + step + 0.48f * step * step + 0.235f * step * step * step);
            Vector3 offset = current - target;
            Vector3 pull = (currentVelocity + offset * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - pull * omega) * decay;
            return target + (offset + pull) * decay;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue { get { return new Color(0f, 0f, 1f); } }
    }

    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        // 1 for zero and positive values, -1 for negative ones.
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Log10(float f)
        {
            return (float)Math.Log10(f);
        }

        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        // The end is left out.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    /// <summary>
    /// These three constructors drop their arguments, while Unity's attributes keep them in public
    /// readonly fields (header, height, min, max) for the Inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
