/*
 * Holds one coloured point as a SlimDX vector tagged with its Layer, visible only inside this
 * assembly.
 */
using SlimDX;
using Vector3 = SlimDX.Vector3;

namespace BrabeVex.GraphicsSystem.SlimDX.Primitives
{
    #region Nested type: Point

    internal struct Point
    {
        public System.Drawing.Color color;
        public Vector3 position;
        public Layer layer;
    }

    #endregion
}
