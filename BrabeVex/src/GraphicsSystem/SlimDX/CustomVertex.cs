using SlimDX;
using SlimDX.Direct3D9;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// Vertex layouts written into the vertex buffers.
    /// </summary>
    public static class CustomVertex
    {
        /// <summary>
        /// A position and an ARGB colour: 16 bytes.
        /// </summary>
        public struct PositionColor
        {
            public Vector3 Position;
            public int Color;

            public static int SizeInBytes
            {
                get { return 16; }
            }

            public static VertexFormat Format
            {
                get { return VertexFormat.Position | VertexFormat.Diffuse; }
            }
        }

        /// <summary>
        /// A position and a normal: 24 bytes, the layout of the generated and loaded meshes.
        /// </summary>
        public struct PositionNormal
        {
            public Vector3 Position;
            public Vector3 Normal;

            public static int SizeInBytes
            {
                get { return 24; }
            }

            public static VertexFormat Format
            {
                get { return VertexFormat.Position | VertexFormat.Normal; }
            }
        }
    }
}
