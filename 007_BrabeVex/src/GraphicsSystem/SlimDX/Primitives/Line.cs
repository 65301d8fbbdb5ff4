using System.Drawing;
using BrabeVex.GraphicsSystem.IO.DXF;
using SlimDX;
using Color = SlimDX.Color;
using ColorManager = BrabeVex.GraphicsSystem.IO.DXF.ColorManager;
using Vector3 = SlimDX.Vector3;

namespace BrabeVex.GraphicsSystem.SlimDX.Primitives
{
    #region Nested type: Line

    /// <summary>
    /// A segment in SlimDX vectors with a drawing colour and the layer it belongs to.
    /// </summary>
    public struct Line
    {
        public System.Drawing.Color color;
        public Vector3 end;
        public Vector3 start;
        public Layer layer;
    }

    #endregion
}
