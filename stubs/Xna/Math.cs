// Stand-in for XNA Framework 3.1 (not served by any registry): the math types the game calls.
// The math is real, in XNA's row-vector convention; matrices hand on to System.Numerics.
using System;
using Num = System.Numerics;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public static Vector2 Transform(Vector2 position, Matrix matrix)
        {
            Num.Vector2 v = Num.Vector2.Transform(new Num.Vector2(position.X, position.Y), matrix.m);
            return new Vector2(v.X, v.Y);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator *(Vector2 v, float s) { return new Vector2(v.X * s, v.Y * s); }
        public static Vector2 operator *(float s, Vector2 v) { return new Vector2(v.X * s, v.Y * s); }
        public static Vector2 operator /(Vector2 v, float s) { return new Vector2(v.X / s, v.Y / s); }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        internal Num.Vector3 ToNumerics() { return new Num.Vector3(X, Y, Z); }

        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            Num.Vector3 v = Num.Vector3.Transform(position.ToNumerics(), matrix.m);
            return new Vector3(v.X, v.Y, v.Z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
    }

    /// <summary>
    /// Row vectors as in XNA: Transform(v, M) = v·M, translation in the fourth row.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// XNA's Matrix exposes sixteen public fields, M11 to M44; this stub keeps its values only
        /// in an internal System.Numerics matrix, so game code can't read or set single elements.
        /// </summary>
        internal Num.Matrix4x4 m;

        Matrix(Num.Matrix4x4 m) { this.m = m; }

        public static Matrix Identity { get { return new Matrix(Num.Matrix4x4.Identity); } }

        public static Matrix CreateRotationY(float radians) { return new Matrix(Num.Matrix4x4.CreateRotationY(radians)); }
        public static Matrix CreateRotationZ(float radians) { return new Matrix(Num.Matrix4x4.CreateRotationZ(radians)); }
        public static Matrix CreateTranslation(float x, float y, float z) { return new Matrix(Num.Matrix4x4.CreateTranslation(x, y, z)); }
        public static Matrix CreateTranslation(Vector3 position) { return new Matrix(Num.Matrix4x4.CreateTranslation(position.ToNumerics())); }
        public static Matrix CreateScale(float x, float y, float z) { return new Matrix(Num.Matrix4x4.CreateScale(x, y, z)); }
        public static Matrix CreateScale(Vector3 scales) { return new Matrix(Num.Matrix4x4.CreateScale(scales.ToNumerics())); }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(Num.Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(Num.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix Invert(Matrix matrix)
        {
            Num.Matrix4x4 result;
            Num.Matrix4x4.Invert(matrix.m, out result);
            return new Matrix(result);
        }

        public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.m * b.m); }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float TwoPi = (float)(Math.PI * 2);

        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }
}
