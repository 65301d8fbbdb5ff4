/*
 * Declares a drawing contract in which implementers render onto a Direct3D 9 device within the
 * viewport passed to them.
 */
using SlimDX.Direct3D9;
using Device = SlimDX.Direct3D9.Device;
using Viewport = SlimDX.Direct3D9.Viewport;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    #region Nested type: IDrawable

    public interface IDrawable
    {
        void Draw(Device device, Viewport viewport);
    }

    #endregion
}
