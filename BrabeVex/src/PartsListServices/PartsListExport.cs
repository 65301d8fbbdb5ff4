using System.Globalization;
using System.IO;
using System.Text;

namespace BrabeVex.PartsListServices
{
    /// <summary>
    /// The exports of the parts list to files. Hidden rows are left out of every export.
    /// </summary>
    public partial class PartsList
    {
        private const char CsvSeparator = ';';

        /// <summary>
        /// Writes the visible rows as CSV (";" separated, UTF-8): a header line, then per part its
        /// code, description, quantity, unit weight, unit price, total weight and total price, and
        /// a last line with the totals. Numbers use the current culture, as the spreadsheet that
        /// opens the file does.
        /// </summary>
        public void CsvExport(string path)
        {
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                writer.WriteLine(CsvLine("Code", "Désignation", "Quantité", "Poids unitaire (kg)", "Prix unitaire", "Poids total (kg)", "Prix total"));
                foreach (PartsListRow row in this)
                {
                    if (row.Hidden)
                        continue;
                    writer.WriteLine(CsvLine(row.Name, row.ShortDescription, Number(row.CurrentQuantity), Number(row.Weight),
                                             Number(row.Price), Number(row.TotalWeight), Number(row.TotalPrice)));
                }
                writer.WriteLine(CsvLine("Total", "", "", "", "", Number(TotalWeight), Number(TotalPrice)));
            }
        }

        /// <summary>
        /// Writes the visible rows that have a part code, one per line: the code, a tab, and the
        /// quantity (invariant culture). TxtImport reads this format back.
        /// </summary>
        public void TxtExport(string path)
        {
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                foreach (PartsListRow row in this)
                {
                    if (row.Hidden || string.IsNullOrEmpty(row.Name))
                        continue;
                    writer.WriteLine(row.Name + "\t" + row.CurrentQuantity.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        private static string Number(decimal value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        private static string CsvLine(params string[] fields)
        {
            var line = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                    line.Append(CsvSeparator);
                string field = fields[i] ?? "";
                if (field.IndexOfAny(new[] {CsvSeparator, '"', '\r', '\n'}) >= 0)
                    field = "\"" + field.Replace("\"", "\"\"") + "\"";
                line.Append(field);
            }
            return line.ToString();
        }
    }
}
