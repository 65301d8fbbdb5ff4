// Stand-in for MigraDoc.Rendering.Forms.DocumentPreview (classic MigraDoc's GDI+ preview control,
// not served): renders the document to PDF with MigraDocCore and shows one page at a time as an
// image made by pdftoppm. Only the members BrabeVex calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.Rendering;

namespace MigraDoc.Rendering.Forms
{
	/// <summary>Zoom modes of the preview (the values of classic MigraDoc).</summary>
	public enum Zoom
	{
		BestFit = -1,
		FullPage = -3
	}

	public class DocumentPreview : ScrollableControl
	{
		private MigraDocCore.DocumentObjectModel.Document document;
		private DocumentRenderer renderer;
		private PdfPages pages;
		private Bitmap pageImage;
		private int pageImageKey = -1;
		private int page;
		private int zoomPercent = 100;
		private Zoom? zoomMode;

		public DocumentPreview()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
			PageColor = Color.White;
		}

		public event EventHandler PageChanged;
		public event EventHandler ZoomChanged;

		public Color PageColor { get; set; }

		/// <summary>The document shown; setting it lays out its pages and shows the first one.</summary>
		public MigraDocCore.DocumentObjectModel.Document Document
		{
			get { return document; }
			set
			{
				document = value;
				renderer = new DocumentRenderer( document );
				renderer.PrepareDocument();
				ClearPages();
				page = 1;
				UpdateZoom();
				OnPageChanged();
			}
		}

		public DocumentRenderer Renderer => renderer;

		public int Page => page;

		public int PageCount => renderer == null ? 0 : renderer.FormattedDocument.PageCount;

		public int ZoomPercent
		{
			get { return zoomPercent; }
			set
			{
				zoomMode = null;
				SetZoomPercent( value );
			}
		}

		public Zoom Zoom
		{
			set
			{
				zoomMode = value;
				UpdateZoom();
			}
		}

		public void FirstPage() => GoToPage( 1 );

		public void PrevPage() => GoToPage( page - 1 );

		public void NextPage() => GoToPage( page + 1 );

		public void LastPage() => GoToPage( PageCount );

		private void GoToPage( int newPage )
		{
			newPage = Math.Max( 1, Math.Min( PageCount, newPage ) );
			if( newPage == page )
				return;
			page = newPage;
			UpdateZoom();
			OnPageChanged();
		}

		private void OnPageChanged()
		{
			UpdateScrollSize();
			Invalidate();
			PageChanged?.Invoke( this, EventArgs.Empty );
		}

		private void SetZoomPercent( int value )
		{
			value = Math.Max( 1, value );
			if( value == zoomPercent )
				return;
			zoomPercent = value;
			UpdateScrollSize();
			Invalidate();
			ZoomChanged?.Invoke( this, EventArgs.Empty );
		}

		/// <summary>Computes the percentage of the fitting modes from the page and window sizes.</summary>
		private void UpdateZoom()
		{
			if( zoomMode == null || PageCount == 0 )
				return;
			SizeF size = PageSizePixels( 100 );
			const int border = 20;
			float byWidth = ( ClientSize.Width - border ) / size.Width;
			float byHeight = ( ClientSize.Height - border ) / size.Height;
			float factor = zoomMode == Zoom.BestFit ? byWidth : Math.Min( byWidth, byHeight );
			SetZoomPercent( (int) ( factor * 100 ) );
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			UpdateZoom();
			Invalidate();
		}

		private PdfPages Pages
		{
			get
			{
				if( pages == null && renderer != null )
					pages = new PdfPages( renderer );
				return pages;
			}
		}

		/// <summary>Page size on screen (96 dpi) at the given zoom.</summary>
		private SizeF PageSizePixels( int zoom )
		{
			if( Pages == null )
				return SizeF.Empty;
			SizeF points = Pages.GetPageSize( page );
			float scale = 96f / 72f * zoom / 100f;
			return new SizeF( points.Width * scale, points.Height * scale );
		}

		private void UpdateScrollSize()
		{
			SizeF size = PageSizePixels( zoomPercent );
			AutoScrollMinSize = new Size( (int) size.Width + 20, (int) size.Height + 20 );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			if( PageCount == 0 )
				return;
			SizeF size = PageSizePixels( zoomPercent );
			var rect = new Rectangle(
				AutoScrollPosition.X + Math.Max( 10, ( ClientSize.Width - (int) size.Width ) / 2 ),
				AutoScrollPosition.Y + 10, (int) size.Width, (int) size.Height );
			using( var brush = new SolidBrush( PageColor ) )
				e.Graphics.FillRectangle( brush, rect );
			int key = page * 100000 + zoomPercent;
			if( key != pageImageKey )
			{
				pageImage?.Dispose();
				pageImage = Pages.RenderPage( page, Math.Max( 10, 96 * zoomPercent / 100 ) );
				pageImageKey = key;
			}
			if( pageImage != null )
				e.Graphics.DrawImage( pageImage, rect );
			e.Graphics.DrawRectangle( Pens.Black, rect );
		}

		private void ClearPages()
		{
			pages?.Dispose();
			pages = null;
			pageImage?.Dispose();
			pageImage = null;
			pageImageKey = -1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				ClearPages();
			base.Dispose( disposing );
		}
	}
}
