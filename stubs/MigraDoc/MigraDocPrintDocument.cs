// Stand-in for MigraDoc.Rendering.Printing.MigraDocPrintDocument (classic MigraDoc's GDI+ print
// document, not served): lays the pages into a PDF with MigraDocCore and prints each page as an
// image made by pdftoppm. Only the members BrabeVex calls.
using System.Drawing;
using System.Drawing.Printing;
using MigraDocCore.Rendering;

namespace MigraDoc.Rendering.Printing
{
	public class MigraDocPrintDocument : PrintDocument
	{
		private const int PrintResolution = 150;
		private PdfPages pages;
		private int page;

		/// <summary>The renderer of the document to print (PrepareDocument already called).</summary>
		public DocumentRenderer Renderer { get; set; }

		protected override void OnBeginPrint( PrintEventArgs e )
		{
			base.OnBeginPrint( e );
			pages = new PdfPages( Renderer );
			page = 1;
			if( pages.PageCount == 0 )
				e.Cancel = true;
		}

		protected override void OnPrintPage( PrintPageEventArgs e )
		{
			base.OnPrintPage( e );
			SizeF points = pages.GetPageSize( page );
			// The graphics unit is 1/100 inch; the page starts at the printer's hard margin.
			var rect = new RectangleF( -e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY,
				points.Width * 100f / 72f, points.Height * 100f / 72f );
			using( Bitmap image = pages.RenderPage( page, PrintResolution ) )
			{
				if( image != null )
					e.Graphics.DrawImage( image, rect );
			}
			page++;
			e.HasMorePages = page <= pages.PageCount;
		}

		protected override void OnEndPrint( PrintEventArgs e )
		{
			base.OnEndPrint( e );
			pages?.Dispose();
			pages = null;
		}
	}
}
