// Stand-in for SpreadsheetLight's SLStyle (the SpreadsheetLight library is not served):
// only the font weight, which is what BrabeVex sets.
namespace SpreadsheetLight
{
	/// <summary>
	/// Cell style. Only Font.Bold is kept.
	/// </summary>
	public class SLStyle
	{
		public SLStyle()
		{
			Font = new SLFont();
		}

		public SLFont Font { get; private set; }
	}

	/// <summary>
	/// Font part of a cell style.
	/// </summary>
	public class SLFont
	{
		public bool Bold { get; set; }
	}
}
