// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here; the bounding volumes and the ray tests below are real.
using System;
using System.Globalization;

namespace SlimDX
{
	/// <summary>An axis-aligned box.</summary>
	[Serializable]
	public struct BoundingBox : IEquatable<BoundingBox>
	{
		public Vector3 Minimum;
		public Vector3 Maximum;

		public BoundingBox(Vector3 minimum, Vector3 maximum) { Minimum = minimum; Maximum = maximum; }

		public static BoundingBox FromPoints(Vector3[] points)
		{
			if (points == null || points.Length == 0)
				throw new ArgumentNullException("points");
			var min = new Vector3(float.MaxValue);
			var max = new Vector3(float.MinValue);
			foreach (var p in points)
			{
				min = Vector3.Minimize(min, p);
				max = Vector3.Maximize(max, p);
			}
			return new BoundingBox(min, max);
		}

		public static BoundingBox Merge(BoundingBox a, BoundingBox b)
		{
			return new BoundingBox(Vector3.Minimize(a.Minimum, b.Minimum), Vector3.Maximize(a.Maximum, b.Maximum));
		}

		public static bool operator ==(BoundingBox a, BoundingBox b) { return a.Minimum == b.Minimum && a.Maximum == b.Maximum; }
		public static bool operator !=(BoundingBox a, BoundingBox b) { return !(a == b); }
		public bool Equals(BoundingBox other) { return this == other; }
		public override bool Equals(object obj) { return obj is BoundingBox && this == (BoundingBox)obj; }
		public override int GetHashCode() { return Minimum.GetHashCode() ^ Maximum.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "Minimum:{0} Maximum:{1}", Minimum, Maximum); }
	}

	[Serializable]
	public struct BoundingSphere : IEquatable<BoundingSphere>
	{
		public Vector3 Center;
		public float Radius;

		public BoundingSphere(Vector3 center, float radius) { Center = center; Radius = radius; }

		public static BoundingSphere FromBox(BoundingBox box)
		{
			return new BoundingSphere((box.Minimum + box.Maximum) / 2, (box.Maximum - box.Minimum).Length() / 2);
		}

		public static bool operator ==(BoundingSphere a, BoundingSphere b) { return a.Center == b.Center && a.Radius == b.Radius; }
		public static bool operator !=(BoundingSphere a, BoundingSphere b) { return !(a == b); }
		public bool Equals(BoundingSphere other) { return this == other; }
		public override bool Equals(object obj) { return obj is BoundingSphere && this == (BoundingSphere)obj; }
		public override int GetHashCode() { return Center.GetHashCode() ^ Radius.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "Center:{0} Radius:{1}", Center, Radius); }
	}

	[Serializable]
	public struct Ray : IEquatable<Ray>
	{
		public Vector3 Position;
		public Vector3 Direction;

		public Ray(Vector3 position, Vector3 direction) { Position = position; Direction = direction; }

		/// <summary>Slab test on the normalised direction; distance to the entry point, 0 when the origin is inside.</summary>
		public static bool Intersects(Ray ray, BoundingBox box, out float distance)
		{
			distance = 0;
			Vector3 dir = Vector3.Normalize(ray.Direction);
			float near = 0, far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float p = axis == 0 ? ray.Position.X : axis == 1 ? ray.Position.Y : ray.Position.Z;
				float d = axis == 0 ? dir.X : axis == 1 ? dir.Y : dir.Z;
				float min = axis == 0 ? box.Minimum.X : axis == 1 ? box.Minimum.Y : box.Minimum.Z;
				float max = axis == 0 ? box.Maximum.X : axis == 1 ? box.Maximum.Y : box.Maximum.Z;
				if (Math.Abs(d) < 1e-7f)
				{
					if (p < min || p > max)
						return false;
					continue;
				}
				float t1 = (min - p) / d, t2 = (max - p) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}

		public static bool operator ==(Ray a, Ray b) { return a.Position == b.Position && a.Direction == b.Direction; }
		public static bool operator !=(Ray a, Ray b) { return !(a == b); }
		public bool Equals(Ray other) { return this == other; }
		public override bool Equals(object obj) { return obj is Ray && this == (Ray)obj; }
		public override int GetHashCode() { return Position.GetHashCode() ^ Direction.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "Position:{0} Direction:{1}", Position, Direction); }
	}
}
