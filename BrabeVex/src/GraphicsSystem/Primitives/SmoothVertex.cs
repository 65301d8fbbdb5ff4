/*
 * Pairs a position with a normal. Two vertices match only when both position and normal are
 * approximately equal, so the writers' index reduction keeps coincident points with different
 * normals apart.
 */
using BrabeVex.Geometry.Float;

namespace BrabeVex.GraphicsSystem.Primitives
{
    public struct SmoothVertex
    {
        public Point3dF Position;

        public Vector3dF Normal;

        public SmoothVertex(Point3dF position, Vector3dF normal)
        {
            Position = position;
            Normal = normal;
        }

        public bool ApproximatelyEqual(SmoothVertex vertex)
        {
            return Position.ApproximatelyEqual(vertex.Position)
                && Normal.ApproximatelyEqual(vertex.Normal);
        }

        public override string ToString()
        {
            return string.Format("Position : {0}, normale : {1}", Position, Normal);
        }
    }
}
