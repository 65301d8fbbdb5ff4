// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here; the math types below do the real D3DX arithmetic
// (row vectors, v * M, M41..M43 = translation).
using System;
using System.Globalization;

namespace SlimDX
{
	[Serializable]
	public struct Vector2 : IEquatable<Vector2>
	{
		public float X;
		public float Y;

		public Vector2(float x, float y) { X = x; Y = y; }

		public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }

		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public bool Equals(Vector2 other) { return this == other; }
		public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() << 2); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "X:{0} Y:{1}", X, Y); }
	}

	[Serializable]
	public struct Vector3 : IEquatable<Vector3>
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float value) { X = Y = Z = value; }
		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 Zero { get { return new Vector3(); } }

		public float Length() { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
		public float LengthSquared() { return X * X + Y * Y + Z * Z; }
		public void Normalize() { float l = Length(); if (l != 0) { X /= l; Y /= l; Z /= l; } }

		public static Vector3 Normalize(Vector3 v) { v.Normalize(); return v; }
		public static Vector3 Add(Vector3 a, Vector3 b) { return a + b; }
		public static Vector3 Multiply(Vector3 v, float s) { return v * s; }
		public static Vector3 Negate(Vector3 v) { return -v; }
		public static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}
		public static Vector3 Minimize(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)); }
		public static Vector3 Maximize(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)); }

		/// <summary>(x, y, z, 1) * M.</summary>
		public static Vector4 Transform(Vector3 v, Matrix m)
		{
			return new Vector4(
				v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
				v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
				v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43,
				v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + m.M44);
		}

		/// <summary>(x, y, z, 1) * M, divided by w.</summary>
		public static Vector3 TransformCoordinate(Vector3 v, Matrix m)
		{
			Vector4 r = Transform(v, m);
			// A w of 0 is treated as 1 here, so a point whose w comes out 0 is returned undivided.
			// SlimDX divides by w without this check and gives infinities or NaN.
			float w = r.W == 0 ? 1 : 1 / r.W;
			return new Vector3(r.X * w, r.Y * w, r.Z * w);
		}

		/// <summary>(x, y, z, 0) * M: the translation is ignored.</summary>
		public static Vector3 TransformNormal(Vector3 v, Matrix m)
		{
			return new Vector3(
				v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
				v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
				v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
		public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
		public static Vector3 operator *(float s, Vector3 a) { return a * s; }
		public static Vector3 operator /(Vector3 a, float s) { return new Vector3(a.X / s, a.Y / s, a.Z / s); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public bool Equals(Vector3 other) { return this == other; }
		public override bool Equals(object obj) { return obj is Vector3 && this == (Vector3)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "X:{0} Y:{1} Z:{2}", X, Y, Z); }
	}

	[Serializable]
	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
	}

	/// <summary>A colour with float components in [0, 1].</summary>
	[Serializable]
	public struct Color4 : IEquatable<Color4>
	{
		public float Alpha;
		public float Red;
		public float Green;
		public float Blue;

		public Color4(float red, float green, float blue) { Alpha = 1; Red = red; Green = green; Blue = blue; }
		public Color4(float alpha, float red, float green, float blue) { Alpha = alpha; Red = red; Green = green; Blue = blue; }
		public Color4(int argb)
		{
			Alpha = ((argb >> 24) & 255) / 255f;
			Red = ((argb >> 16) & 255) / 255f;
			Green = ((argb >> 8) & 255) / 255f;
			Blue = (argb & 255) / 255f;
		}
		public Color4(System.Drawing.Color color) : this(color.ToArgb()) { }

		public int ToArgb()
		{
			return (Byte(Alpha) << 24) | (Byte(Red) << 16) | (Byte(Green) << 8) | Byte(Blue);
		}
		static int Byte(float f) { return (int)(Math.Max(0f, Math.Min(1f, f)) * 255 + 0.5f); }

		public static implicit operator Color4(System.Drawing.Color color) { return new Color4(color); }
		public static bool operator ==(Color4 a, Color4 b) { return a.Alpha == b.Alpha && a.Red == b.Red && a.Green == b.Green && a.Blue == b.Blue; }
		public static bool operator !=(Color4 a, Color4 b) { return !(a == b); }
		public bool Equals(Color4 other) { return this == other; }
		public override bool Equals(object obj) { return obj is Color4 && this == (Color4)obj; }
		public override int GetHashCode() { return ToArgb(); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "A:{0} R:{1} G:{2} B:{3}", Alpha, Red, Green, Blue); }
	}
}
