/*
 * Holds one triangle as three single-precision points with one colour for the whole face.
 */
using System.Drawing;
using BrabeVex.Geometry.Float;

namespace BrabeVex.GraphicsSystem.Primitives
{
    public struct Face
    {
        public Point3dF P1;
        public Point3dF P2;
        public Point3dF P3;
        public Color color;
    }
}
