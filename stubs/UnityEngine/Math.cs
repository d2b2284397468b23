// Stands in for the Unity engine: vectors, rotations, colours and Mathf. System.Numerics does the
// quaternion arithmetic; Unity's quaternions hold the same four numbers.
using System;
using System.Globalization;
using N = System.Numerics;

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

        public static Vector2 Scale(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x * b.x, a.y * b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        /// <summary>
        /// As Unity prints it: "(0.00, 1.25, 1.50)" for "F2".
        /// </summary>
        public string ToString(string format)
        {
            // Only this overload is written; the parameterless ToString is object's and gives the
            // type name, where Unity's prints the three numbers.
            return "(" + x.ToString(format, CultureInfo.InvariantCulture) + ", " +
                   y.ToString(format, CultureInfo.InvariantCulture) + ", " +
                   z.ToString(format, CultureInfo.InvariantCulture) + ")";
        }

        internal N.Vector3 ToNumerics()
        {
            return new N.Vector3(x, y, z);
        }

        internal static Vector3 FromNumerics(N.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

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

        /// <summary>
        /// Degrees, turned in Unity's order: about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return FromNumerics(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// t is clamped to 0..1 and the result normalized.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return FromNumerics(N.Quaternion.Lerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp01(t)));
        }

        /// <summary>
        /// Internal in this stub, where Unity's Quaternion.Inverse is public.
        /// </summary>
        internal static Quaternion Inverse(Quaternion rotation)
        {
            return FromNumerics(N.Quaternion.Inverse(rotation.ToNumerics()));
        }

        /// <summary>
        /// Turns +z to forward, keeping +y as near to up as it can.
        /// </summary>
        internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            // Internal in this stub and up has no default, where Unity's LookRotation is public
            // and its up defaults to Vector3.up.
            N.Vector3 f = N.Vector3.Normalize(forward.ToNumerics());
            N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(up.ToNumerics(), f));
            N.Vector3 u = N.Vector3.Cross(f, r);
            return FromNumerics(N.Quaternion.CreateFromRotationMatrix(
                new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        /// <summary>
        /// Degrees in 0..360 that Euler turns back into this rotation. Looking straight up or down,
        /// z is 0 and y holds the whole turn.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float sinX = -2 * (y * z - w * x);
                float ex, ey, ez;
                if (Math.Abs(sinX) < 0.99999f)
                {
                    ex = (float)Math.Asin(sinX);
                    ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    ex = (float)(Math.Sign(sinX) * Math.PI / 2);
                    ey = (float)Math.Atan2(Math.Sign(sinX) * 2 * (x * y - w * z), 1 - 2 * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return FromNumerics(a.ToNumerics() * b.ToNumerics());
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            return Vector3.FromNumerics(N.Vector3.Transform(point.ToNumerics(), rotation.ToNumerics()));
        }

        private static float Degrees(float radians)
        {
            float degrees = radians / Mathf.Deg2Rad % 360;
            // Abs turns -0 into 0.
            return degrees < 0 ? degrees + 360 : Math.Abs(degrees);
        }

        private N.Quaternion ToNumerics()
        {
            return new N.Quaternion(x, y, z, w);
        }

        private static Quaternion FromNumerics(N.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Clamp01(float value)
        {
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }
    }
}
