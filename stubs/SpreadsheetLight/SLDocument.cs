// Stand-in for SpreadsheetLight's SLDocument (the SpreadsheetLight library is not served):
// the members BrabeVex calls, on the first worksheet of a workbook, read and written
// through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
	/// <summary>
	/// A workbook held in memory: cell values (text or number) and bold cells of one sheet.
	/// </summary>
	public class SLDocument : IDisposable
	{
		private const string SheetName = "Sheet1";

		// row -> column -> value (string or double)
		private readonly SortedDictionary<int, SortedDictionary<int, object>> cells = new SortedDictionary<int, SortedDictionary<int, object>>();
		private readonly HashSet<long> boldCells = new HashSet<long>();
		private readonly Dictionary<int, double> columnWidths = new Dictionary<int, double>();

		/// <summary>
		/// A new, empty workbook.
		/// </summary>
		public SLDocument()
		{
		}

		/// <summary>
		/// Opens an existing workbook and reads its first worksheet.
		/// </summary>
		public SLDocument(string fileName)
		{
			// Only the first sheet's values are read, each kept as text, and formulas, styles,
			// widths and other sheets are dropped. SpreadsheetLight keeps the whole workbook, so
			// SaveAs after opening here writes back just those values, in one sheet named Sheet1.
			using (SpreadsheetDocument document = SpreadsheetDocument.Open(fileName, false))
			{
				WorkbookPart workbookPart = document.WorkbookPart;
				Sheet sheet = workbookPart.Workbook.Sheets.Elements<Sheet>().First();
				var worksheetPart = (WorksheetPart)workbookPart.GetPartById(sheet.Id);
				SharedStringTablePart sharedStrings = workbookPart.SharedStringTablePart;
				List<SharedStringItem> sharedItems = sharedStrings != null && sharedStrings.SharedStringTable != null
					? sharedStrings.SharedStringTable.Elements<SharedStringItem>().ToList()
					: new List<SharedStringItem>();

				foreach (Cell cell in worksheetPart.Worksheet.Descendants<Cell>())
				{
					int row, column;
					if (cell.CellReference == null || !ParseReference(cell.CellReference.Value, out row, out column))
						continue;
					string text;
					if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
					{
						int index;
						text = cell.CellValue != null && int.TryParse(cell.CellValue.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index < sharedItems.Count
							? sharedItems[index].InnerText
							: "";
					}
					else if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
					{
						text = cell.InlineString != null ? cell.InlineString.InnerText : "";
					}
					else
					{
						text = cell.CellValue != null ? cell.CellValue.Text : "";
					}
					Put(row, column, text);
				}
			}
		}

		/// <summary>
		/// The cell's value as text; numbers are given in the invariant culture. An empty cell gives "".
		/// </summary>
		public string GetCellValueAsString(int rowIndex, int columnIndex)
		{
			object value = Get(rowIndex, columnIndex);
			if (value == null)
				return "";
			if (value is double)
				return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			return (string)value;
		}

		public bool SetCellValue(int rowIndex, int columnIndex, string data)
		{
			if (rowIndex < 1 || columnIndex < 1)
				return false;
			Put(rowIndex, columnIndex, data ?? "");
			return true;
		}

		public bool SetCellValue(int rowIndex, int columnIndex, double data)
		{
			if (rowIndex < 1 || columnIndex < 1)
				return false;
			Put(rowIndex, columnIndex, data);
			return true;
		}

		/// <summary>
		/// Applies the style to every cell of the range (bold or not).
		/// </summary>
		public bool SetCellStyle(int startRowIndex, int startColumnIndex, int endRowIndex, int endColumnIndex, SLStyle style)
		{
			if (style == null || startRowIndex < 1 || startColumnIndex < 1)
				return false;
			for (int row = startRowIndex; row <= endRowIndex; row++)
			{
				for (int column = startColumnIndex; column <= endColumnIndex; column++)
				{
					// Only Font.Bold of the style is applied here. SpreadsheetLight applies the
					// whole SLStyle, so fills, borders, number formats and alignment set on it
					// have no effect in this stub.
					if (style.Font.Bold)
						boldCells.Add(Key(row, column));
					else
						boldCells.Remove(Key(row, column));
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the width of each column of the range from the longest text it holds.
		/// </summary>
		public void AutoFitColumn(int startColumnIndex, int endColumnIndex)
		{
			for (int column = startColumnIndex; column <= endColumnIndex; column++)
			{
				int longest = 0;
				foreach (SortedDictionary<int, object> row in cells.Values)
				{
					object value;
					if (row.TryGetValue(column, out value))
					{
						string text = value is double ? ((double)value).ToString(CultureInfo.CurrentCulture) : (string)value;
						longest = Math.Max(longest, text.Length);
					}
				}
				// The width comes from the character count, not from measuring the text in its
				// font as SpreadsheetLight does. It is the longest text plus 2, kept within
				// 8.43..255, so 20 characters give 22 and 3 characters give 8.43.
				columnWidths[column] = Math.Min(255, Math.Max(8.43, longest + 2));
			}
		}

		/// <summary>
		/// Writes the workbook (one sheet) to the file, replacing it.
		/// </summary>
		public bool SaveAs(string fileName)
		{
			using (SpreadsheetDocument document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart workbookPart = document.AddWorkbookPart();
				workbookPart.Workbook = new Workbook();

				var stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
				stylesPart.Stylesheet = CreateStylesheet();

				var sharedStringPart = workbookPart.AddNewPart<SharedStringTablePart>();
				var sharedStringTable = new SharedStringTable();
				var sharedIndex = new Dictionary<string, int>();

				var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
				var worksheet = new Worksheet();
				if (columnWidths.Count > 0)
				{
					var columns = new Columns();
					foreach (KeyValuePair<int, double> width in columnWidths.OrderBy(w => w.Key))
						columns.Append(new Column { Min = (uint)width.Key, Max = (uint)width.Key, Width = width.Value, CustomWidth = true });
					worksheet.Append(columns);
				}
				var sheetData = new SheetData();
				foreach (KeyValuePair<int, SortedDictionary<int, object>> rowEntry in cells)
				{
					var row = new Row { RowIndex = (uint)rowEntry.Key };
					foreach (KeyValuePair<int, object> cellEntry in rowEntry.Value)
					{
						var cell = new Cell { CellReference = Reference(rowEntry.Key, cellEntry.Key) };
						if (cellEntry.Value is double)
						{
							cell.CellValue = new CellValue(((double)cellEntry.Value).ToString("R", CultureInfo.InvariantCulture));
						}
						else
						{
							string text = (string)cellEntry.Value;
							int index;
							if (!sharedIndex.TryGetValue(text, out index))
							{
								index = sharedIndex.Count;
								sharedIndex.Add(text, index);
								sharedStringTable.Append(new SharedStringItem(new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
							}
							cell.DataType = CellValues.SharedString;
							cell.CellValue = new CellValue(index.ToString(CultureInfo.InvariantCulture));
						}
						if (boldCells.Contains(Key(rowEntry.Key, cellEntry.Key)))
							cell.StyleIndex = 1;
						row.Append(cell);
					}
					sheetData.Append(row);
				}
				worksheet.Append(sheetData);
				worksheetPart.Worksheet = worksheet;
				sharedStringTable.Count = (uint)sharedIndex.Count;
				sharedStringTable.UniqueCount = (uint)sharedIndex.Count;
				sharedStringPart.SharedStringTable = sharedStringTable;

				var sheets = workbookPart.Workbook.AppendChild(new Sheets());
				sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = SheetName });
				workbookPart.Workbook.Save();
			}
			return true;
		}

		public void Dispose()
		{
		}

		private static Stylesheet CreateStylesheet()
		{
			return new Stylesheet(
				new Fonts(
					new Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" }),
					new Font(new Bold(), new FontSize { Val = 11 }, new FontName { Val = "Calibri" })) { Count = 2 },
				new Fills(
					new Fill(new PatternFill { PatternType = PatternValues.None }),
					new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2 },
				new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())) { Count = 1 },
				new CellFormats(
					new CellFormat { FontId = 0, FillId = 0, BorderId = 0 },
					new CellFormat { FontId = 1, FillId = 0, BorderId = 0, ApplyFont = true }) { Count = 2 });
		}

		private object Get(int row, int column)
		{
			SortedDictionary<int, object> rowCells;
			object value;
			if (cells.TryGetValue(row, out rowCells) && rowCells.TryGetValue(column, out value))
				return value;
			return null;
		}

		private void Put(int row, int column, object value)
		{
			SortedDictionary<int, object> rowCells;
			if (!cells.TryGetValue(row, out rowCells))
			{
				rowCells = new SortedDictionary<int, object>();
				cells.Add(row, rowCells);
			}
			rowCells[column] = value;
		}

		private static long Key(int row, int column)
		{
			return ((long)row << 32) | (uint)column;
		}

		private static string Reference(int row, int column)
		{
			string letters = "";
			for (int c = column; c > 0; c = (c - 1) / 26)
				letters = (char)('A' + (c - 1) % 26) + letters;
			return letters + row.ToString(CultureInfo.InvariantCulture);
		}

		private static bool ParseReference(string reference, out int row, out int column)
		{
			row = 0;
			column = 0;
			int i = 0;
			while (i < reference.Length && char.IsLetter(reference[i]))
			{
				column = column * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
				i++;
			}
			return column > 0 && int.TryParse(reference.Substring(i), NumberStyles.Integer, CultureInfo.InvariantCulture, out row);
		}
	}
}
