// Stand-in for the Unity engine, not the engine: vectors, rotations, colours and random numbers.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's float Range includes its maximum; NextDouble stays below 1, so in this stub the
    /// maximum is in effect never drawn.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget / distance * maxDistanceDelta;
        }
    }

    /// <summary>
    /// Holds a rotation as its Euler angles in degrees, each read back in 0..360; Unity applies
    /// them about z, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// Only the Euler angles are kept, unlike Unity's Quaternion, which holds x, y, z and w. So
        /// eulerAngles gives back the angles passed to Euler, wrapped into 0..360, where Unity may
        /// return another set of angles for the same rotation.
        /// </summary>
        private Vector3 angles;

        public Vector3 eulerAngles => angles;

        public static Quaternion Euler(float x, float y, float z)
            => new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Turn(ref v.x, ref v.y, q.angles.z);
            Turn(ref v.y, ref v.z, q.angles.x);
            Turn(ref v.z, ref v.x, q.angles.y);
            return v;
        }

        private static void Turn(ref float a, ref float b, float degrees)
        {
            double r = degrees * Math.PI / 180;
            float turned = (float)(a * Math.Cos(r) - b * Math.Sin(r));
            b = (float)(a * Math.Sin(r) + b * Math.Cos(r));
            a = turned;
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

        public static Color white => new Color(1, 1, 1);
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

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to max - 1; min when max is not above it.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
            => maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;

        /// <summary>
        /// A float between the two bounds, whichever is larger.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
            => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }
}
