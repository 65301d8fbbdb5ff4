/*
 * Caches the render-state values last sent to the device, so callers can compare against them and
 * skip repeated SetRenderState calls; each caller updates the cache itself.
 */
using SlimDX;
using SlimDX.Direct3D9;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    public class RenderStateManager
    {
        #region Properties

        public bool AlphaBlendEnable { get; set; }

        public int Ambient { get; set; }

        public Cull CullMode { get; set; }

        public float PointSize { get; set; }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public RenderStateManager()
        {
            CullMode = Cull.Counterclockwise;
        }
    }
}
