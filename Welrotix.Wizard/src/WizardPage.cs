/*
 * Panel used as one wizard step. It paints a white header band with its title and exposes close
 * and show events that Wizard raises through the internal On methods while navigating.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Welrotix.Wizard
{
    [ToolboxItem(false)]
    public class WizardPage : Panel
    {
        protected string _title;

        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;
        public event EventHandler ShowFromNext;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The band is 64 pixels high; the title is drawn at 5,5 and the separator at y 62,
            // near its bottom edge.
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width, 64));

            if (!string.IsNullOrEmpty(Title))
            {
                using (Font f = new Font("Tahoma", 8.25f, FontStyle.Bold))
                    e.Graphics.DrawString(Title, f, SystemBrushes.WindowText, 5f, 5f);
             }

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 62, Width, 62);
        }

        public WizardPage()
        {
        }
 
        [Category("Wizard")]
        public string Title
        {
            get { return _title; }
            // Invalidate makes the header repaint as soon as the title changes, including in the
            // designer.
            set { _title = value; Invalidate(); }
        }

        /// <summary>
        /// Next on a finish page closes the wizard's form with OK.
        /// </summary>
        [Category("Wizard")]
        public bool IsFinishPage { get; set; }

        internal void OnCloseFromNext(PageEventArgs e)
        {
            CloseFromNext?.Invoke(this, e);
        }

        internal void OnCloseFromBack(PageEventArgs e)
        {
            CloseFromBack?.Invoke(this, e);
        }

        internal void OnShowFromNext(EventArgs e)
        {
            ShowFromNext?.Invoke(this, e);
        }
    }
}
