/*
 * Holds a footnote's symbol and text, and maps the symbol to a character code in two symbol
 * encodings.
 */
using System;
namespace BrabeVex
{
	public class FootNote
	{
		public FootNoteSymbol Symbol { get; set; }

		public int SymbolCharCodeWindings
		{
			get
			{
				switch (Symbol)
				{
					case FootNoteSymbol.BlackStar:
					    return 171;
					case FootNoteSymbol.Pencil:
					    return 33;
					// Any symbol other than the two above maps to 32, the ASCII space.
					default:
					    return 32;
				}
			}
		}

		public int SymbolCharCodeZapfDingbats
		{
			get
			{
				switch (Symbol)
				{
					case FootNoteSymbol.BlackStar:
					    return 72;
					case FootNoteSymbol.Pencil:
					    return 46;
					default:
					    return 32;
				}
			}
		}

		public string Note { get; set; }

		public override string ToString()
		{
			// Writes the Windings code number rather than the character, so BlackStar with note
			// "x" gives "171. x".
			return String.Format("{0}. {1}", SymbolCharCodeWindings, Note);
		}
	}
}
