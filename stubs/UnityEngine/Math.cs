// Stand-in for the Unity engine: vectors, rotations and the math the scripts use. Angles are in degrees,
// Euler angles in Unity's order (z, then x, then y) and range 0..360.
using System;

namespace UnityEngine;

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

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);

    public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis)
    {
        Vector3 a = from.normalized;
        Vector3 b = to.normalized;
        float angle = (float)Math.Acos(Math.Clamp(a.x * b.x + a.y * b.y + a.z * b.z, -1, 1)) * Mathf.Rad2Deg;
        float side = axis.x * (a.y * b.z - a.z * b.y) + axis.y * (a.z * b.x - a.x * b.z) + axis.z * (a.x * b.y - a.y * b.x);
        return side < 0 ? -angle : angle;
    }

    public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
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

    public static Quaternion identity => new Quaternion(0, 0, 0, 1);

    public Vector3 eulerAngles => new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
        Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

    static float Degrees(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        double half = angle * Mathf.Deg2Rad / 2;
        Vector3 v = axis.normalized * (float)Math.Sin(half);
        return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
    }

    public static Quaternion Euler(float x, float y, float z) =>
        AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(r.x, r.y, r.z);
    }
}

public static class Mathf
{
    public const float PI = (float)Math.PI;
    public const float Deg2Rad = (float)(Math.PI / 180);
    public const float Rad2Deg = (float)(180 / Math.PI);

    public static float Abs(float f) => Math.Abs(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
}
