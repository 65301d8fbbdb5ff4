/*
 * Plain holder pairing a text and its background and fore colours with a Direct3D texture; it has
 * no behaviour of its own.
 */
using System.Drawing;
using SlimDX.Direct3D9;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    public class TextTexture
    {
        public Color BackgroundColor;
        public Color ForeColor;
        public string Text;
        public Texture Texture;

        public TextTexture()
        {
        }
    }

}
