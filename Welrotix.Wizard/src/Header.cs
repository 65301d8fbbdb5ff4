using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Welrotix.Wizard
{
    /// <summary>
    /// Band at the top of a page: the title in bold, the description below it and an image on the
    /// right.
    /// </summary>
    [ToolboxItem(false)]
    public class Header : UserControl
    {
        protected string _title;
        protected string _description;
        protected Image _image;

        public Header()
        {
            Dock = DockStyle.Top;
            Height = 64;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text area leaves 10 px, plus the image width and a 10 px gap when an image is
            // shown. For a 400 px band with a 48 px image this gives 400 − 10 − 58 = 332.
            int textWidth = Width - 10 - (_image != null ? _image.Width + 10 : 0);

            if (_image != null)
            {
                // The image is drawn at its own size, 5 px from the right edge and centred
                // vertically.
                e.Graphics.DrawImage(_image, Width - _image.Width - 5, (Height - _image.Height) / 2, _image.Width, _image.Height);
            }

            using (Font f = new Font(Font, FontStyle.Bold))
            using (Brush b = new SolidBrush(ForeColor))
            {
                if (!string.IsNullOrEmpty(Title))
                {
                    e.Graphics.DrawString(Title, f, b, 8f, 8f);
                }

                if (!string.IsNullOrEmpty(Description))
                {
                    // The description wraps inside a box starting at (16, 26), Height − 28 high
                    // (36 px at the default 64). A negative width is clamped to 0.
                    e.Graphics.DrawString(Description, Font, b, new RectangleF(16f, 26f, textWidth > 0 ? textWidth : 0, Height - 28));
                }
            }

            // Separator along the bottom edge.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }

        [Category("Wizard")]
        public string Title
        {
            get { return _title; }
            // Each setter repaints the band, so changes show without a separate refresh.
            set { _title = value; Invalidate(); }
        }

        [Category("Wizard")]
        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        [Category("Wizard")]
        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }
    }
}
