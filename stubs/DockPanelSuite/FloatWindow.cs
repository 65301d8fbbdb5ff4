// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking): the window of a floating content.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class FloatWindow : Form
	{
		internal FloatWindow(DockPanel dockPanel, DockPane pane)
		{
			DockPanel = dockPanel;
			Pane = pane;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(400, 300);
			Controls.Add(pane);
		}

		public DockPanel DockPanel { get; private set; }

		public DockPane Pane { get; private set; }

		/// <summary>
		/// The user's close button closes (or hides) the content the way DockContent.Close does.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing && Pane.ActiveContent != null)
			{
				e.Cancel = true;
				DockPanel.CloseContentByUser((DockContent)Pane.ActiveContent);
				return;
			}
			base.OnFormClosing(e);
		}
	}
}
