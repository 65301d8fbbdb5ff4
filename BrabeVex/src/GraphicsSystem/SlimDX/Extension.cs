using System;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    using global::SlimDX;
    using Geometry.Float;

    public static class Extension
    {
        /// <summary>
        /// Returns the angle in radians, from 0 to pi. The dot product is kept within -1 to 1, as
        /// rounding may take it just outside for parallel vectors. Zero-length input gives NaN after
        /// normalisation.
        /// </summary>
        public static float Angle(Vector3 v1, Vector3 v2)
        {
            return (float)Math.Acos(Math.Max(-1, Math.Min(1, Vector3.Dot(Vector3.Normalize(v1), Vector3.Normalize(v2)))));
        }

        public static Vector3 ToVector3(this Point3dF point3d)
        {
            return new Vector3(point3d.X, point3d.Y, point3d.Z);
        }

    }
}
