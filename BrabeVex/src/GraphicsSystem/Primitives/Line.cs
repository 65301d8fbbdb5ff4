/*
 * Holds one coloured line segment as a pair of single-precision 3D points.
 */
using System.Drawing;
using BrabeVex.Geometry.Float;
using BrabeVex.GraphicsSystem.IO;

namespace BrabeVex.GraphicsSystem.Primitives
{
    public struct Line
    {
        public Color Color;
        public Point3dF End;
        public Point3dF Start;
    }
}
