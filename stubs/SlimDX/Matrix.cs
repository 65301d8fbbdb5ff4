// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here; Matrix does the real D3DX arithmetic: row-major, row vectors
// (v * M), A * B applies A first, M41..M43 hold the translation, right-handed helpers (RH).
using System;
using System.Globalization;

namespace SlimDX
{
	[Serializable]
	public struct Matrix : IEquatable<Matrix>
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		public static Matrix Identity
		{
			get { return new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
		}

		/// <summary>
		/// Only row * 4 + column is checked, so pairs outside 0..3 that still land in 0..15 reach
		/// another element: (0, 5) gives M22 and (1, -1) gives M14. SlimDX checks row and column
		/// separately and throws ArgumentOutOfRangeException.
		/// </summary>
		public float this[int row, int column]
		{
			get
			{
				switch (row * 4 + column)
				{
					case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
					case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
					case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
					case 12: return M41; case 13: return M42; case 14: return M43; case 15: return M44;
				}
				throw new ArgumentOutOfRangeException();
			}
			set
			{
				switch (row * 4 + column)
				{
					case 0: M11 = value; break; case 1: M12 = value; break; case 2: M13 = value; break; case 3: M14 = value; break;
					case 4: M21 = value; break; case 5: M22 = value; break; case 6: M23 = value; break; case 7: M24 = value; break;
					case 8: M31 = value; break; case 9: M32 = value; break; case 10: M33 = value; break; case 11: M34 = value; break;
					case 12: M41 = value; break; case 13: M42 = value; break; case 14: M43 = value; break; case 15: M44 = value; break;
					default: throw new ArgumentOutOfRangeException();
				}
			}
		}

		public static Matrix Multiply(Matrix a, Matrix b)
		{
			var r = new Matrix();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j] + a[i, 3] * b[3, j];
			return r;
		}

		public static Matrix operator *(Matrix a, Matrix b) { return Multiply(a, b); }

		public static Matrix Translation(float x, float y, float z)
		{
			Matrix r = Identity;
			r.M41 = x; r.M42 = y; r.M43 = z;
			return r;
		}
		public static Matrix Translation(Vector3 v) { return Translation(v.X, v.Y, v.Z); }

		public static Matrix Scaling(float x, float y, float z)
		{
			return new Matrix { M11 = x, M22 = y, M33 = z, M44 = 1 };
		}

		/// <summary>Maps (1,0,0) to (cos a, 0, -sin a).</summary>
		public static Matrix RotationY(float angle)
		{
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
			Matrix r = Identity;
			r.M11 = c; r.M13 = -s; r.M31 = s; r.M33 = c;
			return r;
		}

		/// <summary>Maps (1,0,0) to (cos a, sin a, 0).</summary>
		public static Matrix RotationZ(float angle)
		{
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
			Matrix r = Identity;
			r.M11 = c; r.M12 = s; r.M21 = -s; r.M22 = c;
			return r;
		}

		public static Matrix RotationAxis(Vector3 axis, float angle)
		{
			axis = Vector3.Normalize(axis);
			float x = axis.X, y = axis.Y, z = axis.Z;
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle), t = 1 - c;
			Matrix r = Identity;
			r.M11 = x * x * t + c; r.M12 = x * y * t + z * s; r.M13 = x * z * t - y * s;
			r.M21 = x * y * t - z * s; r.M22 = y * y * t + c; r.M23 = y * z * t + x * s;
			r.M31 = x * z * t + y * s; r.M32 = y * z * t - x * s; r.M33 = z * z * t + c;
			return r;
		}

		public static void LookAtRH(ref Vector3 eye, ref Vector3 target, ref Vector3 up, out Matrix result)
		{
			Vector3 zAxis = Vector3.Normalize(eye - target);
			Vector3 xAxis = Vector3.Normalize(Vector3.Cross(up, zAxis));
			Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
			Matrix r = Identity;
			r.M11 = xAxis.X; r.M21 = xAxis.Y; r.M31 = xAxis.Z;
			r.M12 = yAxis.X; r.M22 = yAxis.Y; r.M32 = yAxis.Z;
			r.M13 = zAxis.X; r.M23 = zAxis.Y; r.M33 = zAxis.Z;
			r.M41 = -Vector3.Dot(xAxis, eye);
			r.M42 = -Vector3.Dot(yAxis, eye);
			r.M43 = -Vector3.Dot(zAxis, eye);
			result = r;
		}

		public static Matrix PerspectiveFovRH(float fov, float aspect, float znear, float zfar)
		{
			float yScale = (float)(1 / Math.Tan(fov / 2));
			return new Matrix
			{
				M11 = yScale / aspect,
				M22 = yScale,
				M33 = zfar / (znear - zfar),
				M34 = -1,
				M43 = znear * zfar / (znear - zfar)
			};
		}

		public static Matrix OrthoRH(float width, float height, float znear, float zfar)
		{
			return new Matrix
			{
				M11 = 2 / width,
				M22 = 2 / height,
				M33 = 1 / (znear - zfar),
				M43 = znear / (znear - zfar),
				M44 = 1
			};
		}

		public static bool operator ==(Matrix a, Matrix b)
		{
			for (int i = 0; i < 16; i++)
				if (a[i / 4, i % 4] != b[i / 4, i % 4]) return false;
			return true;
		}
		public static bool operator !=(Matrix a, Matrix b) { return !(a == b); }
		public bool Equals(Matrix other) { return this == other; }
		public override bool Equals(object obj) { return obj is Matrix && this == (Matrix)obj; }
		public override int GetHashCode()
		{
			int h = 0;
			for (int i = 0; i < 16; i++) h = h * 31 + this[i / 4, i % 4].GetHashCode();
			return h;
		}
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "[M11:{0} M12:{1} M13:{2} M14:{3}] [M21:{4} M22:{5} M23:{6} M24:{7}] [M31:{8} M32:{9} M33:{10} M34:{11}] [M41:{12} M42:{13} M43:{14} M44:{15}]",
				M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
		}
	}
}
