// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking): a group of contents shown as tabs in
// one place of the panel (the document area, a side, or a floating window).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockPane : UserControl
	{
		public enum AppearanceStyle
		{
			ToolWindow,
			Document
		}

		private readonly List<DockContent> contents = new List<DockContent>();
		private readonly TabControl tabs = new TabControl();
		private bool updating;

		internal DockPane(DockPanel dockPanel, DockState dockState)
		{
			DockPanel = dockPanel;
			DockState = dockState;
			Dock = DockStyle.Fill;
			tabs.Dock = DockStyle.Fill;
			if (Appearance == AppearanceStyle.ToolWindow)
			{
				tabs.Alignment = TabAlignment.Bottom;
			}
			tabs.SelectedIndexChanged += Tabs_SelectedIndexChanged;

			tabs.DoubleClick += (s, e) =>
			{
				var content = ActiveContent as DockContent;
				if (content == null)
				{
					return;
				}
				if (DockState != DockState.Float && content.IsDockStateValid(DockState.Float))
				{
					content.DockState = DockState.Float;
				}
				else if (DockState == DockState.Float && DockPanel.DockedStateOf(content) != DockState.Unknown)
				{
					content.DockState = DockPanel.DockedStateOf(content);
				}
			};
			Controls.Add(tabs);
		}

		public DockPanel DockPanel { get; private set; }

		public DockState DockState { get; private set; }

		public AppearanceStyle Appearance
		{
			get { return DockState == DockState.Document ? AppearanceStyle.Document : AppearanceStyle.ToolWindow; }
		}

		/// <summary>The content of the selected tab.</summary>
		public IDockContent ActiveContent
		{
			get
			{
				int index = tabs.SelectedIndex;
				return index >= 0 && index < contents.Count ? contents[index] : null;
			}
		}

		public ReadOnlyCollection<DockContent> Contents
		{
			get { return contents.AsReadOnly(); }
		}

		internal void Add(DockContent content)
		{
			// The content lives in a host panel of its own for good, and only the host moves
			// between panes: on Mono, giving a form another parent recreates its handle and raises
			// Load again.
			if (content.Host == null)
			{
				content.TopLevel = false;
				content.FormBorderStyle = FormBorderStyle.None;
				content.Dock = DockStyle.Fill;
				content.Host = new Panel { Dock = DockStyle.Fill };
				content.Host.Controls.Add(content);
			}
			content.Pane = this;

			var page = new TabPage(content.Text);
			page.Controls.Add(content.Host);
			content.TextChanged += Content_TextChanged;
			contents.Add(content);
			updating = true;
			try
			{
				tabs.TabPages.Add(page);
			}
			finally
			{
				updating = false;
			}
			content.Visible = true;
		}

		internal void Remove(DockContent content)
		{
			int index = contents.IndexOf(content);
			if (index < 0)
			{
				return;
			}
			content.TextChanged -= Content_TextChanged;
			TabPage page = tabs.TabPages[index];
			updating = true;
			try
			{
				page.Controls.Remove(content.Host);
				contents.RemoveAt(index);
				tabs.TabPages.RemoveAt(index);
			}
			finally
			{
				updating = false;
			}
			page.Dispose();
			content.Pane = null;
			// Mono's tab control does not show the page that takes the place of the removed one.
			if (tabs.SelectedTab != null)
			{
				tabs.SelectedTab.Show();
			}
		}

		/// <summary>Brings the content's tab to the front.</summary>
		internal void Select(DockContent content)
		{
			int index = contents.IndexOf(content);
			if (index >= 0 && tabs.SelectedIndex != index)
			{
				updating = true;
				try
				{
					tabs.SelectedIndex = index;
				}
				finally
				{
					updating = false;
				}
			}
		}

		private void Content_TextChanged(object sender, EventArgs e)
		{
			int index = contents.IndexOf((DockContent)sender);
			if (index >= 0)
			{
				tabs.TabPages[index].Text = ((DockContent)sender).Text;
			}
			if (Parent is FloatWindow)
			{
				Parent.Text = ((DockContent)sender).Text;
			}
		}

		private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!updating && ActiveContent != null)
			{
				DockPanel.ActivateContent((DockContent)ActiveContent);
			}
		}
	}
}
