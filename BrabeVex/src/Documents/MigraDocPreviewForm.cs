/*
 * A MigraDoc preview window built on the toolbar and status bar of PreviewForm. The document
 * constructor creates a DocumentPreview filling the content panel and renders a clone of the given
 * document into it. The base toolbar's navigation and zoom actions map onto the DocumentPreview.
 * Page and zoom change events update the navigation buttons and the "Page x sur y - Zoom" status
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.Rendering;
using MigraDoc.Rendering.Forms;

namespace BrabeVex.Documents
{
	public partial class MigraDocPreviewForm : PreviewForm
	{
		/// <summary>
		/// Only the document constructor creates this. With the parameterless constructor it stays
		/// null, a case UpdateStatusBar checks for.
		/// </summary>
		private readonly DocumentPreview documentPreview;

		public MigraDocPreviewForm()
		{
			InitializeComponent();
		}

		public MigraDocPreviewForm( MigraDocCore.DocumentObjectModel.Document doc )
		{
			InitializeComponent();

			documentPreview = new DocumentPreview();
			// The preview fills the content panel of the base form's toolStripContainer.
			toolStripContainer.ContentPanel.Controls.Add( documentPreview );
			documentPreview.Dock = DockStyle.Fill;
			documentPreview.PageColor = Color.White;

			// Events
			documentPreview.PageChanged += documentPreview_PageChanged;
			documentPreview.ZoomChanged += documentPreview_ZoomChanged;
			documentPreview.MouseWheel += documentPreview_MouseWheel;

			// The page and zoom handlers are attached before the first render.
			WriteContent( doc );
		}

		void documentPreview_MouseWheel( object sender, MouseEventArgs e )
		{
			// Ctrl alone is required, since Ctrl+Shift does not zoom. A positive delta zooms in,
			// and any other delta, including 0, zooms out.
			if ( ModifierKeys == Keys.Control )
				if ( e.Delta > 0 )
					ZoomIn();
				else
					ZoomOut();
		}

		void documentPreview_PageChanged( object sender, EventArgs e )
		{
			// Activate/Deactivate navigation buttons
			tsbtFirst.Enabled = tsbtPrev.Enabled = ( documentPreview.Page != 1 );
			// On a one-page document all four navigation buttons end up disabled.
			tsbtLast.Enabled = tsbtNext.Enabled =
				( documentPreview.Page != documentPreview.PageCount );
			UpdateStatusBar();
		}

		void documentPreview_ZoomChanged( object sender, EventArgs e )
		{
			UpdateStatusBar();
		}

		/// <summary>
		/// Updates the status bar.
		/// </summary>
		private void UpdateStatusBar()
		{
			// Load can run before any preview exists, so the status bar is left untouched then.
			if ( documentPreview == null || tsStatusBarLabel == null )
				return;

			// For example "Page 2 sur 5 - Zoom: 120%".
			tsStatusBarLabel.Text = string.Format( "Page {0} sur {1} - Zoom: {2}%",
				documentPreview.Page, documentPreview.PageCount, documentPreview.ZoomPercent );
		}

		/// <summary>
		/// The preview shows a copy of doc, so later edits to doc appear only after another
		/// call.
		/// </summary>
		public void WriteContent( MigraDocCore.DocumentObjectModel.Document doc )
		{
			// A copy is shown: MigraDocCore's DDL text drops the images, so the document is cloned
			documentPreview.Document = doc.Clone();

			// Print pdf document to MigraDoc.Rendering.DocumentRenderer
			var pdfRenderer = new PdfDocumentRenderer
			{
				DocumentRenderer = documentPreview.Renderer,
				Document = documentPreview.Document
			};

			// Create a PDF document
			pdfRenderer.RenderDocument();

			// Release the binding between the document and its renderer
			documentPreview.Document.BindToRenderer( null );
		}

		/// <summary>
		/// Steps to the neighbouring entry of the zoom table. Zooming in returns the first entry
		/// above the current value, and zooming out returns the last entry below it. So 110 becomes
		/// 120 going in and 100 going out, and 100 becomes 120 going in. The ends are clamped: at
		/// or below 10 zooming out stays 10, and at or above 800 zooming in stays 800.
		/// </summary>
		private static int GetNewZoom( int currentZoom, bool larger )
		{
			int[] validZooms = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800 };

			if ( currentZoom <= 10 && !larger )
				return 10;
			if ( currentZoom >= 800 & larger )
				return 800;

			if ( larger )
			{
				for ( int i = 0; i < validZooms.Length; i++ )
				{
					if ( currentZoom < validZooms[ i ] )
						return validZooms[ i ];
				}
			}
			else
			{
				for ( int i = validZooms.Length - 1; i >= 0; i-- )
				{
					if ( currentZoom > validZooms[ i ] )
						return validZooms[ i ];
				}
			}

			return 100;
		}

		/// <summary>
		/// Page moves go through DocumentPreview, whose PageChanged event then refreshes the
		/// buttons and the status bar.
		/// </summary>
		protected override void FirstPage()
		{
			documentPreview.FirstPage();
		}

		protected override void PreviousPage()
		{
			documentPreview.PrevPage();
		}

		protected override void NextPage()
		{
			documentPreview.NextPage();
		}

		protected override void LastPage()
		{
			documentPreview.LastPage();
		}	
	
		protected override void FullPage()
		{
			// FullPage and BestFit switch to a zoom mode instead of a percentage, and ZoomChanged
			// then refreshes the status text.
			documentPreview.Zoom = Zoom.FullPage;
		}

		protected override void ZoomBestFit()
		{
			documentPreview.Zoom = Zoom.BestFit;
		}

		protected override void ZoomIn()
		{
			// The step is computed from the current percentage, so it works after BestFit or
			// FullPage too.
			documentPreview.ZoomPercent = GetNewZoom( documentPreview.ZoomPercent, true );
		}

		protected override void ZoomOut()
		{
			documentPreview.ZoomPercent = GetNewZoom( documentPreview.ZoomPercent, false );
		}

		private void MigraDocPreviewForm_Load( object sender, EventArgs e )
		{
			// Shows the initial page and zoom once the form is loaded.
			UpdateStatusBar();
		}
	}
}
