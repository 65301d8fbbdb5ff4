using System;
using System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// A transfer (decal): an image file drawn as a flat sprite on a component, placed by
    /// Transform. Drawn only when the display list shows textures.
    /// </summary>
    public class Transfer : IDisposable
    {
        /// <summary>
        /// The image file of the transfer.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The part of the image to draw; null for the whole image.
        /// </summary>
        public Rectangle? SourceRect { get; set; }

        public Matrix Transform { get; set; } = Matrix.Identity;

        /// <summary>
        /// Null until CreateTexture has run.
        /// </summary>
        public Texture Texture { get; private set; }

        public void CreateTexture(global::SlimDX.Direct3D9.Device device)
        {
            Texture = Texture.FromFile(device, FileName);
        }

        public void Dispose()
        {
            if (Texture != null)
            {
                Texture.Dispose();
                Texture = null;
            }
        }
    }
}
