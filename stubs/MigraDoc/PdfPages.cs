// Stand-in (MigraDoc.Extras): shared helper of the preview and printing stand-ins. It lays the
// pages of a MigraDocCore document into a PDF and turns one page into a bitmap with Debian's
// pdftoppm (poppler-utils).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace MigraDoc.Rendering
{
	internal sealed class PdfPages : IDisposable
	{
		private readonly string folder;
		private readonly string pdfPath;
		private readonly List<SizeF> pageSizes = new List<SizeF>();

		public PdfPages( DocumentRenderer renderer )
		{
			PageCount = renderer.FormattedDocument.PageCount;
			var pdf = new PdfDocument();
			for( int page = 1; page <= PageCount; page++ )
			{
				PageInfo pageInfo = renderer.FormattedDocument.GetPageInfo( page );
				PdfPage pdfPage = pdf.AddPage();
				pdfPage.Width = pageInfo.Width;
				pdfPage.Height = pageInfo.Height;
				pdfPage.Orientation = pageInfo.Orientation;
				using( XGraphics gfx = XGraphics.FromPdfPage( pdfPage ) )
					renderer.RenderPage( gfx, page );
				pageSizes.Add( new SizeF( (float) pdfPage.Width.Point, (float) pdfPage.Height.Point ) );
			}
			folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
			Directory.CreateDirectory( folder );
			pdfPath = Path.Combine( folder, "document.pdf" );
			pdf.Save( pdfPath );
		}

		public int PageCount { get; }

		/// <summary>Page size in points (1/72 inch); page is 1-based.</summary>
		public SizeF GetPageSize( int page )
		{
			return pageSizes[ page - 1 ];
		}

		/// <summary>Renders one page (1-based) at the given resolution; null when pdftoppm fails.</summary>
		public Bitmap RenderPage( int page, int dpi )
		{
			string prefix = Path.Combine( folder, "page" + page + "_" + dpi );
			string png = prefix + ".png";
			if( !File.Exists( png ) )
			{
				var psi = new ProcessStartInfo( "pdftoppm",
					string.Format( "-f {0} -l {0} -r {1} -png -singlefile \"{2}\" \"{3}\"", page, dpi, pdfPath, prefix ) )
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardError = true
				};
				try
				{
					using( Process process = Process.Start( psi ) )
					{
						process.StandardError.ReadToEnd();
						if( !process.WaitForExit( 60000 ) )
						{
							process.Kill();
							return null;
						}
					}
				}
				catch( Exception ex )
				{
					Trace.WriteLine( ex );
					return null;
				}
				if( !File.Exists( png ) )
					return null;
			}
			// Copied so that the file is not kept locked.
			using( var stream = new MemoryStream( File.ReadAllBytes( png ) ) )
			using( var image = Image.FromStream( stream ) )
				return new Bitmap( image );
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete( folder, true );
			}
			catch( IOException )
			{
			}
			catch( UnauthorizedAccessException )
			{
			}
		}
	}
}
