// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking): a form that a DockPanel hosts as a
// document tab, a docked tool window or a floating window.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockContent : Form, IDockContent
	{
		private DockState visibleState = DockState.Unknown;

		public DockContent()
		{
			DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
			ShowHint = DockState.Unknown;
			CloseButton = true;
			CloseButtonVisible = true;
		}

		[Browsable(false)]
		public DockPanel DockPanel { get; internal set; }

		[Browsable(false)]
		public DockPane Pane { get; internal set; }

		/// <summary>The panel that holds the content wherever it is placed.</summary>
		internal Panel Host { get; set; }

		public DockAreas DockAreas { get; set; }

		public DockState ShowHint { get; set; }

		public bool HideOnClose { get; set; }

		/// <summary>Whether the user may close the content (floating window).</summary>
		public bool CloseButton { get; set; }

		public bool CloseButtonVisible { get; set; }

		[Browsable(false)]
		public bool IsHidden
		{
			get { return DockState == DockState.Hidden; }
		}

		/// <summary>
		/// Where the content is. Setting it moves the content there (Hidden hides it).
		/// </summary>
		[Browsable(false)]
		public DockState DockState
		{
			get
			{
				if (DockPanel == null)
				{
					return DockState.Unknown;
				}
				return Pane == null ? DockState.Hidden : Pane.DockState;
			}
			set
			{
				if (DockPanel == null || value == DockState)
				{
					return;
				}
				if (value == DockState.Hidden)
				{
					DockPanel.HideContent(this);
				}
				else
				{
					DockPanel.ShowContent(this, value);
				}
			}
		}

		/// <summary>The state Show uses when no state is given: ShowHint, else the first allowed area.</summary>
		internal DockState DefaultShowState
		{
			get
			{
				if (ShowHint != DockState.Unknown && IsDockStateValid(ShowHint))
				{
					return ShowHint;
				}
				if ((DockAreas & DockAreas.Document) != 0)
				{
					return DockState.Document;
				}
				if ((DockAreas & DockAreas.DockRight) != 0)
				{
					return DockState.DockRight;
				}
				if ((DockAreas & DockAreas.DockLeft) != 0)
				{
					return DockState.DockLeft;
				}
				return DockState.Float;
			}
		}

		/// <summary>The last state in which the content was on screen.</summary>
		internal DockState VisibleState
		{
			get { return visibleState; }
			set { visibleState = value; }
		}

		public bool IsDockStateValid(DockState dockState)
		{
			switch (dockState)
			{
				case DockState.Document:
					return (DockAreas & DockAreas.Document) != 0;
				case DockState.DockLeft:
				case DockState.DockLeftAutoHide:
					return (DockAreas & DockAreas.DockLeft) != 0;
				case DockState.DockRight:
				case DockState.DockRightAutoHide:
					return (DockAreas & DockAreas.DockRight) != 0;
				case DockState.DockTop:
				case DockState.DockTopAutoHide:
					return (DockAreas & DockAreas.DockTop) != 0;
				case DockState.DockBottom:
				case DockState.DockBottomAutoHide:
					return (DockAreas & DockAreas.DockBottom) != 0;
				case DockState.Float:
					return (DockAreas & DockAreas.Float) != 0;
				case DockState.Hidden:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the content in the panel: in its previous place if it was hidden, else as ShowHint
		/// says. Shown already, it becomes the active content.
		/// </summary>
		public void Show(DockPanel dockPanel)
		{
			if (dockPanel == null)
			{
				throw new ArgumentNullException("dockPanel");
			}
			if (DockPanel == dockPanel && Pane != null)
			{
				dockPanel.ActivateContent(this);
				return;
			}
			dockPanel.ShowContent(this, visibleState != DockState.Unknown ? visibleState : DefaultShowState);
		}

		public void Show(DockPanel dockPanel, DockState dockState)
		{
			if (dockPanel == null)
			{
				throw new ArgumentNullException("dockPanel");
			}
			dockPanel.ShowContent(this, dockState);
		}

		/// <summary>Takes the content off the screen; it stays in the panel's Contents.</summary>
		public new void Hide()
		{
			if (DockPanel == null)
			{
				base.Hide();
				return;
			}
			DockPanel.HideContent(this);
		}

		/// <summary>
		/// Hides the content when HideOnClose is set. Otherwise raises FormClosing and FormClosed,
		/// takes the content out of the panel and disposes of it.
		/// </summary>
		public new void Close()
		{
			if (DockPanel == null)
			{
				base.Close();
				return;
			}
			if (HideOnClose)
			{
				Hide();
				return;
			}
			var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			OnFormClosing(closing);
			if (closing.Cancel)
			{
				return;
			}
			OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
			DockPanel.RemoveContent(this);
			Dispose();
		}

		public new void Activate()
		{
			if (DockPanel == null)
			{
				base.Activate();
				return;
			}
			Show(DockPanel);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (DockPanel != null && Pane != null)
			{
				DockPanel.ActivateContent(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && DockPanel != null && !DockPanel.Disposing)
			{
				DockPanel.RemoveContent(this);
			}
			base.Dispose(disposing);
			if (disposing && Host != null && !Host.Disposing && !Host.IsDisposed)
			{
				Host.Dispose();
				Host = null;
			}
		}
	}
}
