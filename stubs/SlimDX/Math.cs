// Stands in for SlimDX (namespace SlimDX): the math and data types the program calls, computed for real.
// Public fields only, in SlimDX's order, so the structs keep SlimDX's memory layout.
using System;
using System.Runtime.InteropServices;

namespace SlimDX
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public override string ToString() { return "X:" + X + " Y:" + Y; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);

        public float Length() { return (float)System.Math.Sqrt(X * X + Y * Y + Z * Z); }

        /// <summary>In place; a zero vector stays zero.</summary>
        public void Normalize()
        {
            float l = Length();
            if (l == 0) return;
            X /= l; Y /= l; Z /= l;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        public static Vector3 Multiply(Vector3 v, float s) { return new Vector3(v.X * s, v.Y * s, v.Z * s); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 v) { return new Vector3(-v.X, -v.Y, -v.Z); }
        public override string ToString() { return "X:" + X + " Y:" + Y + " Z:" + Z; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
        public override string ToString() { return "X:" + X + " Y:" + Y + " Z:" + Z + " W:" + W; }
    }

    /// <summary>Row-major 4x4 matrix for row vectors (v' = v·M); translation in M41..M43.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public static Matrix Identity
        {
            get { Matrix m = new Matrix(); m.M11 = m.M22 = m.M33 = m.M44 = 1; return m; }
        }

        /// <summary>
        /// Any index outside 0..3 falls to M44 here; for example, [1, 4] gives 8, which is M31, and
        /// [5, 0] gives 20, which is M44. SlimDX throws ArgumentOutOfRangeException instead.
        /// </summary>
        public float this[int row, int col]
        {
            get
            {
                switch (row * 4 + col)
                {
                    case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
                    case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
                    case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
                    case 12: return M41; case 13: return M42; case 14: return M43; default: return M44;
                }
            }
            set
            {
                switch (row * 4 + col)
                {
                    case 0: M11 = value; break; case 1: M12 = value; break; case 2: M13 = value; break; case 3: M14 = value; break;
                    case 4: M21 = value; break; case 5: M22 = value; break; case 6: M23 = value; break; case 7: M24 = value; break;
                    case 8: M31 = value; break; case 9: M32 = value; break; case 10: M33 = value; break; case 11: M34 = value; break;
                    case 12: M41 = value; break; case 13: M42 = value; break; case 14: M43 = value; break; default: M44 = value; break;
                }
            }
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            Matrix r = new Matrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j] + a[i, 3] * b[3, j];
            return r;
        }

        /// <summary>Inverts in place (Gauss-Jordan); a singular matrix is left unchanged.</summary>
        public void Invert()
        {
            double[,] a = new double[4, 8];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) { a[i, j] = this[i, j]; a[i, j + 4] = i == j ? 1 : 0; }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (System.Math.Abs(a[r, c]) > System.Math.Abs(a[p, c])) p = r;
                if (a[p, c] == 0) return;
                for (int j = 0; j < 8; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
                double d = a[c, c];
                for (int j = 0; j < 8; j++) a[c, j] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c || a[r, c] == 0) continue;
                    double f = a[r, c];
                    for (int j = 0; j < 8; j++) a[r, j] -= f * a[c, j];
                }
            }
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) this[i, j] = (float)a[i, j + 4];
        }

        public static Matrix Translation(Vector3 v)
        {
            Matrix m = Identity; m.M41 = v.X; m.M42 = v.Y; m.M43 = v.Z; return m;
        }

        public static Matrix Scaling(Vector3 v)
        {
            Matrix m = Identity; m.M11 = v.X; m.M22 = v.Y; m.M33 = v.Z; return m;
        }

        /// <summary>Rotation about an axis, which is normalised here; angle in radians.</summary>
        public static Matrix RotationAxis(Vector3 axis, float angle)
        {
            axis.Normalize();
            float x = axis.X, y = axis.Y, z = axis.Z;
            float c = (float)System.Math.Cos(angle), s = (float)System.Math.Sin(angle), t = 1 - c;
            Matrix m = Identity;
            m.M11 = t * x * x + c; m.M12 = t * x * y + s * z; m.M13 = t * x * z - s * y;
            m.M21 = t * x * y - s * z; m.M22 = t * y * y + c; m.M23 = t * y * z + s * x;
            m.M31 = t * x * z + s * y; m.M32 = t * y * z - s * x; m.M33 = t * z * z + c;
            return m;
        }

        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 z = target - eye; z.Normalize();
            Vector3 x = Vector3.Cross(up, z); x.Normalize();
            Vector3 y = Vector3.Cross(z, x);
            Matrix m = Identity;
            m.M11 = x.X; m.M12 = y.X; m.M13 = z.X;
            m.M21 = x.Y; m.M22 = y.Y; m.M23 = z.Y;
            m.M31 = x.Z; m.M32 = y.Z; m.M33 = z.Z;
            m.M41 = -Vector3.Dot(x, eye); m.M42 = -Vector3.Dot(y, eye); m.M43 = -Vector3.Dot(z, eye);
            return m;
        }

        public static Matrix PerspectiveFovLH(float fovY, float aspect, float zn, float zf)
        {
            float yS = (float)(1.0 / System.Math.Tan(fovY / 2.0));
            Matrix m = new Matrix();
            m.M11 = yS / aspect; m.M22 = yS;
            m.M33 = zf / (zf - zn); m.M34 = 1;
            m.M43 = -zn * zf / (zf - zn);
            return m;
        }

        public override string ToString()
        {
            return "[" + M11 + " " + M12 + " " + M13 + " " + M14 + "] [" + M21 + " " + M22 + " " + M23 + " " + M24 + "] ["
                + M31 + " " + M32 + " " + M33 + " " + M34 + "] [" + M41 + " " + M42 + " " + M43 + " " + M44 + "]";
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Quaternion
    {
        public float X, Y, Z, W;
        public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        /// <summary>Rotation a followed by rotation b (the Hamilton product b·a), as D3DX does.</summary>
        public static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                b.W * a.X + a.W * b.X + b.Y * a.Z - b.Z * a.Y,
                b.W * a.Y + a.W * b.Y + b.Z * a.X - b.X * a.Z,
                b.W * a.Z + a.W * b.Z + b.X * a.Y - b.Y * a.X,
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
        }

        public void Normalize()
        {
            float l = (float)System.Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            if (l == 0) return;
            X /= l; Y /= l; Z /= l; W /= l;
        }
    }

    /// <summary>Colour with 0..1 float components.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Color4
    {
        public float Red, Green, Blue, Alpha;
        public Color4(float red, float green, float blue) { Red = red; Green = green; Blue = blue; Alpha = 1; }
        public Color4(float alpha, float red, float green, float blue) { Red = red; Green = green; Blue = blue; Alpha = alpha; }

        static int toByte(float f) { return (int)(System.Math.Max(0f, System.Math.Min(1f, f)) * 255 + 0.5f); }
        public int ToArgb() { return (toByte(Alpha) << 24) | (toByte(Red) << 16) | (toByte(Green) << 8) | toByte(Blue); }

        public static implicit operator Color4(System.Drawing.Color c)
        {
            return new Color4(c.A / 255f, c.R / 255f, c.G / 255f, c.B / 255f);
        }

        public override string ToString() { return "A:" + Alpha + " R:" + Red + " G:" + Green + " B:" + Blue; }
    }

    public struct Result
    {
        readonly int code;
        public Result(int code) { this.code = code; }
        public int Code { get { return code; } }
        public bool IsFailure { get { return code < 0; } }
        public override string ToString() { return "0x" + code.ToString("X8"); }
    }

    /// <summary>A byte buffer written with the marshalled layout of structs.</summary>
    public class DataStream
    {
        readonly byte[] data;
        readonly int start, length;
        int position;

        public DataStream(byte[] data, int offset, int length) { this.data = data; start = offset; this.length = length; }

        public void Write<T>(T value) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            if (position + size > length) throw new System.IO.EndOfStreamException();
            T[] one = new T[] { value };
            GCHandle h = GCHandle.Alloc(one, GCHandleType.Pinned);
            try { Marshal.Copy(h.AddrOfPinnedObject(), data, start + position, size); }
            finally { h.Free(); }
            position += size;
        }
    }
}
