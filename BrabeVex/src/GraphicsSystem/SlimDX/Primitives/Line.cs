/*
 * Describes a line segment in SlimDX vectors with a System.Drawing colour and the Layer it is
 * tagged with.
 */
using System.Drawing;
using SlimDX;
using Vector3 = SlimDX.Vector3;

namespace BrabeVex.GraphicsSystem.SlimDX.Primitives
{
    #region Nested type: Line

    public struct Line
    {
        public System.Drawing.Color color;
        public Vector3 end;
        public Vector3 start;
        public Layer layer;
    }

    #endregion
}
