using System;
using System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;

using Color = System.Drawing.Color;

namespace BrabeVex.GraphicsSystem.SlimDX
{
    /// <summary>
    /// A text that always faces the camera. Its texture holds the text drawn with the device font
    /// (32 pixels high), so 32 texture pixels are Height world units.
    /// </summary>
    public class BillboardText
    {
        private const float FONT_PIXELS = 32f;
        private Texture texture;
        private Size textSize;

        public float Height { get; set; }

        public Color Color { get; set; }

        public DrawTextFormat Format { get; set; }

        public Layer Layer { get; set; }

        public Vector3 Position { get; set; }

        public string TextString { get; set; }

        public BoundingBox BoundingBox { get; private set; }

        /// <summary>
        /// Computes a box holding the text whichever way the camera looks: a cube centred on the
        /// position, as wide as the text.
        /// </summary>
        public void ComputeBoundingBox(Viewport viewport)
        {
            Size size = GetTextSize(viewport);
            float half = Math.Max(size.Width, size.Height) * Height / FONT_PIXELS / 2;
            Vector3 extent = new Vector3(half, half, half);
            BoundingBox = new BoundingBox(Position - extent, Position + extent);
        }

        /// <summary>
        /// Fetches the text texture from the device cache. It is fetched on every frame because a
        /// device reset disposes the cached textures.
        /// </summary>
        public void CreateTexture(Viewport viewport)
        {
            texture = viewport.DisplayList.Device.GetTextTexture(TextString, Color, viewport.BackgroundColor);
        }

        public Texture GetTexture(Viewport viewport)
        {
            if (texture == null)
                CreateTexture(viewport);
            return texture;
        }

        /// <summary>
        /// The point of the texture, in pixels, that is placed at Position, as Format aligns it.
        /// </summary>
        public Vector3 GetDrawCenter(global::SlimDX.Direct3D9.Device device, global::SlimDX.Direct3D9.Font font)
        {
            if (textSize.IsEmpty)
            {
                using (var sprite = new Sprite(device))
                {
                    textSize = font.MeasureString(sprite, TextString, Format).Size;
                }
            }
            float x = 0, y = 0;
            if ((Format & DrawTextFormat.Center) == DrawTextFormat.Center)
                x = textSize.Width / 2f;
            else if ((Format & DrawTextFormat.Right) == DrawTextFormat.Right)
                x = textSize.Width;
            if ((Format & DrawTextFormat.VerticalCenter) == DrawTextFormat.VerticalCenter)
                y = textSize.Height / 2f;
            else if ((Format & DrawTextFormat.Bottom) == DrawTextFormat.Bottom)
                y = textSize.Height;
            return new Vector3(x, y, 0);
        }

        /// <summary>
        /// The size of the text in texture pixels: measured with the device font when there is a
        /// device, otherwise estimated from the number of characters.
        /// </summary>
        private Size GetTextSize(Viewport viewport)
        {
            if (textSize.IsEmpty && viewport != null && viewport.DisplayList != null && viewport.DisplayList.Device != null)
                textSize = viewport.DisplayList.Device.GetBoundingRectangle(TextString).Size;
            if (!textSize.IsEmpty)
                return textSize;
            return new Size((int)(FONT_PIXELS * 0.6f * (TextString ?? "").Length), (int)FONT_PIXELS);
        }
    }
}
