// A stand-in for the Unity engine, which can't run here: its vector and rotation types, with only the
// members this project calls. System.Numerics does the quaternion arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        // Euler angles in degrees, applied as the engine does: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z)) };

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Radians(angle)) };

        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 heading = Heading(forward);
            return Euler(heading.x, heading.y, 0);
        }

        public static Quaternion Inverse(Quaternion r) => new Quaternion { q = N.Quaternion.Inverse(r.q) };
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);

        // Read back in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 right = this * new Vector3(1, 0, 0), up = this * Vector3.up;
                Vector3 angles = Heading(this * new Vector3(0, 0, 1));
                angles.z = Degrees(Math.Atan2(right.y, up.y));
                return angles;
            }
            set { this = Euler(value.x, value.y, value.z); }
        }

        // The pitch and yaw that turn the z axis to face along forward.
        static Vector3 Heading(Vector3 forward)
        {
            N.Vector3 f = N.Vector3.Normalize(forward);
            return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.Y, -1, 1))), Degrees(Math.Atan2(f.X, f.Z)), 0);
        }

        static float Radians(float degrees) => degrees * MathF.PI / 180;
        static float Degrees(double radians) => ((float)(radians * 180 / Math.PI) % 360 + 360) % 360;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        // The shorter way round 360, with t clamped to 0..1.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Clamp(t, 0, 1);
        }
    }
}
