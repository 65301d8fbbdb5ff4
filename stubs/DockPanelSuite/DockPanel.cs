// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking, 2.x API): the panel that places the
// contents. Documents are tabs in the middle; tool windows are tabs docked left or right (top and
// bottom too) beside a splitter; floating contents get a window of their own. The skin
// properties are plain values: nothing is painted with them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockContentCollection : ReadOnlyCollection<IDockContent>
	{
		internal DockContentCollection(IList<IDockContent> list) : base(list)
		{
		}
	}

	public class DockPaneCollection : ReadOnlyCollection<DockPane>
	{
		internal DockPaneCollection(IList<DockPane> list) : base(list)
		{
		}
	}

	public class DockPanel : Panel
	{
		private readonly List<DockContent> contents = new List<DockContent>();
		private readonly Dictionary<DockState, DockPane> panes = new Dictionary<DockState, DockPane>();
		private readonly Dictionary<DockState, Panel> hosts = new Dictionary<DockState, Panel>();
		private readonly Dictionary<DockState, Splitter> splitters = new Dictionary<DockState, Splitter>();
		private readonly List<FloatWindow> floatWindows = new List<FloatWindow>();
		private readonly Dictionary<DockContent, DockState> dockedStates = new Dictionary<DockContent, DockState>();
		private double dockLeftPortion = 0.25;
		private double dockRightPortion = 0.25;
		private double dockTopPortion = 0.25;
		private double dockBottomPortion = 0.25;
		private IDockContent activeContent;
		private IDockContent activeDocument;

		public DockPanel()
		{
			// Filled first and docked last, so the sides take their room before the documents.
			AddArea(DockState.Document, DockStyle.Fill);
			AddArea(DockState.DockBottom, DockStyle.Bottom);
			AddArea(DockState.DockTop, DockStyle.Top);
			AddArea(DockState.DockRight, DockStyle.Right);
			AddArea(DockState.DockLeft, DockStyle.Left);
			DocumentStyle = DocumentStyle.DockingMdi;
			Skin = new DockPanelSkin();
		}

		public event EventHandler ActiveDocumentChanged;

		public IDockContent ActiveAutoHideContent { get; set; }

		public Color DockBackColor { get; set; }

		public DocumentStyle DocumentStyle { get; set; }

		public bool ShowDocumentIcon { get; set; }

		public DockPanelSkin Skin { get; set; }

		/// <summary>Width of the left side: a fraction of the panel's width below 1, pixels above.</summary>
		public double DockLeftPortion
		{
			get { return dockLeftPortion; }
			set { dockLeftPortion = value; LayoutSides(); }
		}

		public double DockRightPortion
		{
			get { return dockRightPortion; }
			set { dockRightPortion = value; LayoutSides(); }
		}

		public double DockTopPortion
		{
			get { return dockTopPortion; }
			set { dockTopPortion = value; LayoutSides(); }
		}

		public double DockBottomPortion
		{
			get { return dockBottomPortion; }
			set { dockBottomPortion = value; LayoutSides(); }
		}

		/// <summary>The content last shown, selected or entered.</summary>
		public IDockContent ActiveContent
		{
			get { return activeContent; }
		}

		/// <summary>The front tab of the document area.</summary>
		public IDockContent ActiveDocument
		{
			get { return activeDocument; }
		}

		/// <summary>All contents of the panel, hidden ones included (a copy: safe to close while walking it).</summary>
		public DockContentCollection Contents
		{
			get { return new DockContentCollection(contents.Cast<IDockContent>().ToList()); }
		}

		public IEnumerable<IDockContent> Documents
		{
			get { return DocumentsToArray(); }
		}

		public int DocumentsCount
		{
			get { return DocumentsToArray().Length; }
		}

		public IDockContent[] DocumentsToArray()
		{
			return contents.Where(c => c.DockState == DockState.Document).Cast<IDockContent>().ToArray();
		}

		/// <summary>The panes that hold at least one content, floating ones included.</summary>
		public DockPaneCollection Panes
		{
			get
			{
				var list = panes.Values.Where(p => p.Contents.Count > 0).ToList();
				list.AddRange(floatWindows.Select(w => w.Pane));
				return new DockPaneCollection(list);
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			LayoutSides();
		}

		private void AddArea(DockState dockState, DockStyle dockStyle)
		{
			var pane = new DockPane(this, dockState);
			panes[dockState] = pane;
			if (dockState == DockState.Document)
			{
				Controls.Add(pane);
				return;
			}
			var host = new Panel { Dock = dockStyle, Visible = false };
			host.Controls.Add(pane);
			var splitter = new Splitter { Dock = dockStyle, Visible = false };
			splitter.SplitterMoved += (s, e) => SideResizedByUser(dockState);
			hosts[dockState] = host;
			splitters[dockState] = splitter;
			// Added splitter first: docking runs from the last control added, so the side comes
			// first against the edge and its splitter next to it.
			Controls.Add(splitter);
			Controls.Add(host);
		}

		private void SideResizedByUser(DockState dockState)
		{
			Panel host = hosts[dockState];
			bool horizontal = dockState == DockState.DockLeft || dockState == DockState.DockRight;
			double size = horizontal ? host.Width : host.Height;
			double whole = horizontal ? Width : Height;
			double portion = GetPortion(dockState);
			double newPortion = portion < 1 && whole > 0 ? size / whole : size;
			switch (dockState)
			{
				case DockState.DockLeft: dockLeftPortion = newPortion; break;
				case DockState.DockRight: dockRightPortion = newPortion; break;
				case DockState.DockTop: dockTopPortion = newPortion; break;
				case DockState.DockBottom: dockBottomPortion = newPortion; break;
			}
		}

		private double GetPortion(DockState dockState)
		{
			switch (dockState)
			{
				case DockState.DockLeft: return dockLeftPortion;
				case DockState.DockRight: return dockRightPortion;
				case DockState.DockTop: return dockTopPortion;
				default: return dockBottomPortion;
			}
		}

		private void LayoutSides()
		{
			foreach (var pair in hosts)
			{
				bool horizontal = pair.Key == DockState.DockLeft || pair.Key == DockState.DockRight;
				double portion = GetPortion(pair.Key);
				double whole = horizontal ? Width : Height;
				int size = (int)(portion < 1 ? portion * whole : portion);
				if (horizontal)
				{
					pair.Value.Width = Math.Max(size, 20);
				}
				else
				{
					pair.Value.Height = Math.Max(size, 20);
				}
				bool visible = panes[pair.Key].Contents.Count > 0;
				pair.Value.Visible = visible;
				splitters[pair.Key].Visible = visible;
			}
		}

		/// <summary>The state a floating content goes back to when docked again.</summary>
		internal DockState DockedStateOf(DockContent content)
		{
			DockState state;
			if (dockedStates.TryGetValue(content, out state))
			{
				return state;
			}
			foreach (DockState candidate in new[] { DockState.Document, DockState.DockRight, DockState.DockLeft, DockState.DockBottom, DockState.DockTop })
			{
				if (content.IsDockStateValid(candidate))
				{
					return candidate;
				}
			}
			return DockState.Unknown;
		}

		/// <summary>Puts the content in the place the state names and makes it the active content.</summary>
		internal void ShowContent(DockContent content, DockState dockState)
		{
			if (dockState == DockState.Unknown || dockState == DockState.Hidden || !content.IsDockStateValid(dockState))
			{
				dockState = content.DefaultShowState;
			}
			// Auto-hide is not offered: an auto-hide side is shown docked.
			switch (dockState)
			{
				case DockState.DockLeftAutoHide: dockState = DockState.DockLeft; break;
				case DockState.DockRightAutoHide: dockState = DockState.DockRight; break;
				case DockState.DockTopAutoHide: dockState = DockState.DockTop; break;
				case DockState.DockBottomAutoHide: dockState = DockState.DockBottom; break;
			}

			if (content.DockPanel != null && content.DockPanel != this)
			{
				content.DockPanel.RemoveContent(content);
			}
			if (!contents.Contains(content))
			{
				contents.Add(content);
				content.DockPanel = this;
			}

			if (content.Pane == null || content.Pane.DockState != dockState)
			{
				TakeOut(content);
				if (dockState == DockState.Float)
				{
					var pane = new DockPane(this, DockState.Float);
					var window = new FloatWindow(this, pane) { Text = content.Text };
					Form owner = FindForm();
					if (owner != null)
					{
						window.Owner = owner;
						window.Location = new Point(owner.Left + 60, owner.Top + 60);
					}
					window.Size = new Size(Math.Max(content.Width, 200), Math.Max(content.Height, 150));
					floatWindows.Add(window);
					pane.Add(content);
					window.Show();
				}
				else
				{
					dockedStates[content] = dockState;
					panes[dockState].Add(content);
					LayoutSides();
				}
			}
			content.VisibleState = dockState;
			ActivateContent(content);
		}

		/// <summary>Takes the content off the screen, keeping it in Contents.</summary>
		internal void HideContent(DockContent content)
		{
			if (content.Pane == null)
			{
				return;
			}
			TakeOut(content);
			RefreshActive();
		}

		/// <summary>Takes the content out of the panel for good.</summary>
		internal void RemoveContent(DockContent content)
		{
			if (!contents.Contains(content))
			{
				return;
			}
			TakeOut(content);
			contents.Remove(content);
			dockedStates.Remove(content);
			content.DockPanel = null;
			if (activeContent == content)
			{
				activeContent = null;
			}
			RefreshActive();
		}

		/// <summary>What the close button does: hide or close, if the content allows it.</summary>
		internal void CloseContentByUser(DockContent content)
		{
			if (!content.CloseButton || !content.CloseButtonVisible)
			{
				return;
			}
			if (content.HideOnClose)
			{
				content.Hide();
			}
			else
			{
				content.Close();
			}
		}

		/// <summary>Brings the content's tab to the front and makes it the active content.</summary>
		internal void ActivateContent(DockContent content)
		{
			if (content.Pane == null)
			{
				return;
			}
			content.Pane.Select(content);
			if (content.Pane.Parent is FloatWindow && !content.Pane.Parent.Visible)
			{
				content.Pane.Parent.Show();
			}
			SetActiveContent(content);
			RefreshActive();
		}

		private void TakeOut(DockContent content)
		{
			DockPane pane = content.Pane;
			if (pane == null)
			{
				return;
			}
			pane.Remove(content);
			if (pane.DockState == DockState.Float)
			{
				var window = (FloatWindow)pane.Parent;
				floatWindows.Remove(window);
				window.Controls.Remove(pane);
				window.Dispose();
				pane.Dispose();
			}
			else
			{
				LayoutSides();
			}
		}

		private void SetActiveContent(IDockContent content)
		{
			activeContent = content;
		}

		/// <summary>
		/// After a change: the active document is the front tab of the document area; a content
		/// that left the screen is no longer active.
		/// </summary>
		private void RefreshActive()
		{
			var content = activeContent as DockContent;
			if (content != null && content.Pane == null)
			{
				SetActiveContent(ActiveDocumentOrFront());
			}
			IDockContent document = panes[DockState.Document].ActiveContent;
			if (document != activeDocument)
			{
				activeDocument = document;
				ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private IDockContent ActiveDocumentOrFront()
		{
			return panes[DockState.Document].ActiveContent;
		}
	}
}
