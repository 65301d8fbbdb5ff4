using BrabeVex.Geometry.Float;
using Color = System.Drawing.Color;

namespace BrabeVex.GraphicsSystem.IO
{
    // The block type is stored in byte
    internal enum BlockType : byte
    {
        /// <summary>
        /// Each member is written as one byte, so new kinds go at the end to keep older files
        /// readable.
        /// </summary>
        None,
        ComponentDefinition,
        FaceList,
        LineList,
        MeshList,
        PointList,
        SmoothVertexList,
        End,
        SmoothFaceList
    }
}
