// Stand-in for MigraDoc.RtfRendering.RtfDocumentRenderer (classic MigraDoc's RTF writer; no served
// package writes RTF from this object model): a plain writer putting each section's primary header,
// body and primary footer, as paragraphs and table rows (cells separated by tabs), into an RTF
// file, without layout or styles. Only the members BrabeVex calls.
using System.IO;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace MigraDoc.RtfRendering
{
	public class RtfDocumentRenderer
	{
		/// <summary>Writes doc to file (replaced if it exists); workingDirectory is not used.</summary>
		public void Render( Document doc, string file, string workingDirectory )
		{
			var rtf = new StringBuilder();
			rtf.Append( @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Arial;}}\f0\fs20" ).Append( "\r\n" );
			foreach( Section section in doc.Sections )
			{
				WriteElements( rtf, section.Headers.Primary.Elements );
				WriteElements( rtf, section.Elements );
				WriteElements( rtf, section.Footers.Primary.Elements );
			}
			rtf.Append( "}" );
			File.WriteAllText( file, rtf.ToString(), Encoding.ASCII );
		}

		private static void WriteElements( StringBuilder rtf, DocumentElements elements )
		{
			foreach( DocumentObject element in elements )
			{
				if( element is Paragraph paragraph )
				{
					WriteText( rtf, GetText( paragraph.Elements ) );
					rtf.Append( @"\par" ).Append( "\r\n" );
				}
				else if( element is Table table )
				{
					foreach( Row row in table.Rows )
					{
						for( int i = 0; i < table.Columns.Count; i++ )
						{
							if( i > 0 )
								rtf.Append( @"\tab " );
							var cellText = new StringBuilder();
							foreach( DocumentObject cellElement in row.Cells[ i ].Elements )
							{
								if( cellElement is Paragraph cellParagraph )
								{
									if( cellText.Length > 0 )
										cellText.Append( ' ' );
									cellText.Append( GetText( cellParagraph.Elements ).Trim() );
								}
							}
							WriteText( rtf, cellText.ToString() );
						}
						rtf.Append( @"\par" ).Append( "\r\n" );
					}
				}
			}
		}

		private static string GetText( ParagraphElements elements )
		{
			var text = new StringBuilder();
			foreach( DocumentObject element in elements )
			{
				if( element is Text plain )
					text.Append( plain.Content );
				else if( element is FormattedText formatted )
					text.Append( GetText( formatted.Elements ) );
				else if( element is Character character )
				{
					if( character.SymbolName == SymbolName.LineBreak )
						text.Append( '\n' );
					else if( character.SymbolName == SymbolName.Tab )
						text.Append( '\t' );
					else if( character.Char != '\0' )
						text.Append( character.Char, character.Count );
					else
						text.Append( ' ', character.Count );
				}
			}
			return text.ToString();
		}

		private static void WriteText( StringBuilder rtf, string text )
		{
			foreach( char c in text.Replace( "\r\n", "\n" ) )
			{
				if( c == '\\' || c == '{' || c == '}' )
					rtf.Append( '\\' ).Append( c );
				else if( c == '\n' )
					rtf.Append( @"\line " );
				else if( c == '\t' )
					rtf.Append( @"\tab " );
				else if( c > 127 )
					rtf.Append( @"\u" ).Append( (short) c ).Append( '?' );
				else
					rtf.Append( c );
			}
		}
	}
}
