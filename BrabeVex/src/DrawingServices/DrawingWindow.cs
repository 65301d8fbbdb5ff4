using System.Drawing;
using System.Windows.Forms;

namespace BrabeVex.DrawingServices
{
    /// <summary>
    /// Document tab showing the plan of one view of the first scaffolding.
    /// </summary>
    public class DrawingWindow : ViewTab
    {
        private readonly DrawingPanel drawingPanel;

        public DrawingWindow()
        {
            drawingPanel = new DrawingPanel { Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };
            drawingPanel.Paint += drawingPanel_Paint;
            Controls.Add(drawingPanel);
            Name = "DrawingWindow";
        }

        public override ViewType ViewType
        {
            get { return ViewType.Drawing; }
        }

        public View View { get; set; }

        public DrawingRenderer DrawingRenderer { get; set; }

        /// <summary>
        /// Reads the 3D model again and repaints, for a tab brought to the front after the model
        /// changed.
        /// </summary>
        public void UpdateContent()
        {
            if (DrawingRenderer == null)
                return;
            DrawingRenderer.Invalidate3D();
            drawingPanel.Invalidate();
        }

        private void drawingPanel_Paint(object sender, PaintEventArgs e)
        {
            if (DrawingRenderer == null)
                return;
            Rectangle bounds = drawingPanel.ClientRectangle;
            bounds.Inflate(-10, -10);
            if (bounds.Width > 0 && bounds.Height > 0)
                DrawingRenderer.Draw(e.Graphics, bounds);
        }

        /// <summary>A panel that repaints all of itself when resized, without flicker.</summary>
        private sealed class DrawingPanel : Panel
        {
            public DrawingPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }
}
