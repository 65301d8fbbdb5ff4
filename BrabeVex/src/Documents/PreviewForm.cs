/*
 * Builds the frame of a preview tab: a ToolStripContainer filling the tab, with a text-only
 * toolbar at the top and a status bar holding one stretching label at the bottom. Each toolbar
 * button's Click calls a protected virtual method whose body here is empty, so a derived preview
 * gets page navigation and zoom by overriding those methods and drawing into the content panel. A
 * button whose method is not overridden does nothing when clicked. The controls are protected
 * fields so subclasses can enable buttons or write status text.
 */
using System;
using System.Windows.Forms;

namespace BrabeVex.Documents
{
	/// <summary>
	/// Base of the document preview tabs: a toolbar (page navigation and zoom) calling the virtual
	/// methods, and a status bar. The preview itself goes into toolStripContainer.ContentPanel.
	/// </summary>
	public class PreviewForm : ViewTab
	{
		protected ToolStripContainer toolStripContainer;
		protected ToolStrip toolStrip;
		protected ToolStripButton tsbtFirst;
		protected ToolStripButton tsbtPrev;
		protected ToolStripButton tsbtNext;
		protected ToolStripButton tsbtLast;
		protected ToolStripButton tsbtFullPage;
		protected ToolStripButton tsbtBestFit;
		protected ToolStripButton tsbtZoomIn;
		protected ToolStripButton tsbtZoomOut;
		protected StatusStrip statusStrip;
		protected ToolStripStatusLabel tsStatusBarLabel;

		public PreviewForm()
		{
			toolStripContainer = new ToolStripContainer();
			toolStrip = new ToolStrip();
			statusStrip = new StatusStrip();
			tsStatusBarLabel = new ToolStripStatusLabel();

			// Layout of the container and the tab is suspended while the children are added and
			// resumed at the end, so it runs once instead of after every addition.
			toolStripContainer.SuspendLayout();
			SuspendLayout();

			// The order of these calls is the left-to-right order on the toolbar, with the
			// separator splitting page navigation from the zoom group.
			tsbtFirst = AddButton( "|<", "Première page", ( s, e ) => FirstPage() );
			tsbtPrev = AddButton( "<", "Page précédente", ( s, e ) => PreviousPage() );
			tsbtNext = AddButton( ">", "Page suivante", ( s, e ) => NextPage() );
			tsbtLast = AddButton( ">|", "Dernière page", ( s, e ) => LastPage() );
			toolStrip.Items.Add( new ToolStripSeparator() );
			tsbtFullPage = AddButton( "Page entière", "Page entière", ( s, e ) => FullPage() );
			tsbtBestFit = AddButton( "Pleine largeur", "Pleine largeur", ( s, e ) => ZoomBestFit() );
			tsbtZoomIn = AddButton( "Zoom +", "Zoom avant", ( s, e ) => ZoomIn() );
			tsbtZoomOut = AddButton( "Zoom -", "Zoom arrière", ( s, e ) => ZoomOut() );
			// Dock is None because the ToolStripContainer's panels place their strips themselves.
			toolStrip.Dock = DockStyle.None;
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;

			// Spring lets the label take all the free width of the status strip, so its text stays
			// aligned on the left.
			tsStatusBarLabel.Spring = true;
			tsStatusBarLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			statusStrip.Items.Add( tsStatusBarLabel );
			statusStrip.Dock = DockStyle.None;

			toolStripContainer.Dock = DockStyle.Fill;
			toolStripContainer.TopToolStripPanel.Controls.Add( toolStrip );
			toolStripContainer.BottomToolStripPanel.Controls.Add( statusStrip );
			// These 681 by 692 sizes only hold until the tab is laid out; the container's Fill
			// dock then sizes it to the tab.
			toolStripContainer.ContentPanel.Size = new System.Drawing.Size( 681, 692 );
			toolStripContainer.Size = new System.Drawing.Size( 681, 692 );
			Controls.Add( toolStripContainer );
			ClientSize = new System.Drawing.Size( 681, 692 );

			toolStripContainer.ResumeLayout( false );
			toolStripContainer.PerformLayout();
			ResumeLayout( false );
		}

		/// <summary>
		/// Creates a text-only button, wires its Click handler and appends it to toolStrip, so it
		/// must only be called after toolStrip has been created.
		/// </summary>
		private ToolStripButton AddButton( string text, string toolTip, EventHandler click )
		{
			var button = new ToolStripButton( text ) { DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = toolTip };
			button.Click += click;
			toolStrip.Items.Add( button );
			return button;
		}

		protected virtual void FirstPage()
		{
		}

		protected virtual void PreviousPage()
		{
		}

		protected virtual void NextPage()
		{
		}

		protected virtual void LastPage()
		{
		}

		protected virtual void FullPage()
		{
		}

		protected virtual void ZoomBestFit()
		{
		}

		protected virtual void ZoomIn()
		{
		}

		protected virtual void ZoomOut()
		{
		}
	}
}
