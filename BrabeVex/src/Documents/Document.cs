/*
 * Base for PDF documents built with MigraDocCore: it sets the document metadata and A4 margins,
 * adds a section with a logo header and a page-numbered footer, and defines the shared named
 * styles. Every method works on migraDocDocument, which this class never assigns.
 * DefineContentSection gives the footer the "Table" style, and that style is only created by
 * DefineStyles.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;

//------------------------------------------------------------------------------

namespace BrabeVex.Documents
{
	public abstract class Document
	{
		/// <summary>
		/// Holds the section created by the most recent DefineContentSection call, and is null
		/// before the first call.
		/// </summary>
		protected Section section;
		/// <summary>
		/// This is never assigned here, and every method reads it, so it must be set before any of
		/// them is called.
		/// </summary>
		protected MigraDocCore.DocumentObjectModel.Document migraDocDocument;

		//----------------------------------------------------------------------

		public void DefaultPageSetup( string title, string author, string topMargin )
		{
			// Default document information
			migraDocDocument.Info.Author = author + " (" + System.Windows.Forms.Application.ProductName + ")";
			migraDocDocument.Info.Title = title;

			// Default page setup
			migraDocDocument.DefaultPageSetup.LeftMargin = "15mm";
			migraDocDocument.DefaultPageSetup.RightMargin = "15mm";
			// Only the top margin comes from the caller. The other margins are fixed at 15 mm, and
			// header and footer sit 10 mm from the page edge.
			migraDocDocument.DefaultPageSetup.TopMargin = topMargin;
			migraDocDocument.DefaultPageSetup.BottomMargin = "15mm";

			// A4 is 210 mm wide, and 210 − 15 − 15 leaves 180 mm of text width, which the two 90
			// mm footer columns fill exactly.
			migraDocDocument.DefaultPageSetup.PageFormat = PageFormat.A4;
			migraDocDocument.DefaultPageSetup.HeaderDistance = "10mm";
			migraDocDocument.DefaultPageSetup.FooterDistance = "10mm";
		}

		//----------------------------------------------------------------------

		public virtual void DefineContentSection()
		{
			section = migraDocDocument.AddSection();
			section.PageSetup.OddAndEvenPagesHeaderFooter = false;
			// Page numbering restarts at 1 in each section this method adds.
			section.PageSetup.StartingNumber = 1;

			// The logo is read from a Resources folder under the application's startup directory.
			var path = Path.Combine( System.Windows.Forms.Application.StartupPath, "Resources", "BelvozaLogo.png" );
			// The image implementation is static and process-wide, so it is installed only once,
			// before the first FromFile.
			if( ImageSource.ImageSourceImpl == null )
				ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
			var belvozaLogo = section.Headers.Primary.AddImage( ImageSource.FromFile( path ) );
			belvozaLogo.Width = "47mm";
			belvozaLogo.LockAspectRatio = true;
			// The logo is anchored to the top-left of the margin area, and Through wrapping lets
			// header text flow over it rather than around it.
			belvozaLogo.RelativeVertical = RelativeVertical.Paragraph;
			belvozaLogo.RelativeHorizontal = RelativeHorizontal.Margin;
			belvozaLogo.Top = ShapePosition.Top;
			belvozaLogo.Left = ShapePosition.Left;
			belvozaLogo.WrapFormat.Style = WrapStyle.Through;

			var footer = section.Footers.Primary.AddTable();
			footer.Borders.Visible = false;
			footer.Format.Font.Size = 8;
			// "Table" is defined in DefineStyles, which adds the 0.2 cm left indent to the footer
			// cells.
			footer.Style = "Table";

			var col = footer.AddColumn();
			col.Format.Alignment = ParagraphAlignment.Left;
			col.Width = "90mm";

			col = footer.AddColumn();
			col.Format.Alignment = ParagraphAlignment.Right;
			col.Width = "90mm";

			var row = footer.AddRow();
			row.VerticalAlignment = VerticalAlignment.Center;
			// The timestamp is taken when this method runs, not at render time, and is formatted
			// with the current culture.
			row.Cells[ 0 ].AddParagraph( "Généré le " + DateTime.Now );

			var paragraph = row.Cells[ 1 ].AddParagraph();
			paragraph.AddText( "Page " );
			// The page and page-count fields are filled in at render time, giving for example
			// "Page 2 sur 5".
			paragraph.AddPageField();
			paragraph.AddText( " sur " );
			paragraph.AddNumPagesField();
		}

		//----------------------------------------------------------------------

		/// <summary>
		/// Defines the styles used in the document.
		/// </summary>
		public void DefineStyles()
		{
			// Get the predefined style Normal.
			var style = migraDocDocument.Styles["Normal"];
			// Because all styles are derived from Normal, the next line changes the 
			// font of the whole document. Or, more exactly, it changes the font of
			// all styles and paragraphs that do not redefine the font.
			style.Font.Name = "Arial";
			style.Font.Size = 10;

			// Both added heading styles derive from Normal, so they inherit Arial and change only
			// size, bold and italic.
			style = migraDocDocument.Styles.AddStyle( "DocumentTitle", "Normal" );
			style.ParagraphFormat.Font.Size = 16;
			style.ParagraphFormat.Font.Bold = true;
			style.ParagraphFormat.Font.Italic = true;

			style = migraDocDocument.Styles.AddStyle( "Size14Italic", "Normal" );
			style.ParagraphFormat.Font.Size = 14;
			style.ParagraphFormat.Font.Bold = false;
			style.ParagraphFormat.Font.Italic = true;

			migraDocDocument.Styles.AddStyle( "Table", "Normal" ).ParagraphFormat.LeftIndent =
				MigraDocCore.DocumentObjectModel.Unit.FromCentimeter( 0.2 );
		}
	}
}
