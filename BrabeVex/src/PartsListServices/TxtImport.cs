using System;
using System.Globalization;
using System.IO;
using BrabeVex.Exceptions;

namespace BrabeVex.PartsListServices
{
    /// <summary>
    /// Reads a .txt parts list, as PartsList.TxtExport writes it, into a parts list: one part per
    /// line, its code then its quantity, separated by a tab, spaces or ";". Blank lines are
    /// skipped.
    /// </summary>
    public class TxtImport
    {
        private readonly PartsList partsList;

        public TxtImport(PartsList partsList)
        {
            if (partsList == null)
                throw new ArgumentNullException("partsList");
            this.partsList = partsList;
        }

        /// <summary>
        /// Adds each line's part to the list (a code given twice adds up). The rows are the
        /// project's own (Source Project). A line that cannot be read raises a UserException that
        /// names it; the rows of the lines before it are already added.
        /// </summary>
        public void Import(string path)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (IOException ex)
            {
                throw new UserException(string.Format("Le fichier « {0} » ne peut pas être lu.", path), ex);
            }
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                    continue;
                string[] fields = line.Split(new[] {'\t', ';', ' '}, StringSplitOptions.RemoveEmptyEntries);
                decimal quantity;
                if (fields.Length != 2 || !decimal.TryParse(fields[1], NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
                    throw new UserException(string.Format("La ligne {0} du fichier « {1} » ne peut pas être lue : « {2} ».\nChaque ligne doit contenir un code et une quantité.", i + 1, Path.GetFileName(path), lines[i]));
                PartsListRow row = partsList.FindRowByPartName(fields[0]);
                if (row == null)
                    partsList.Add(new PartsListRow {Part = new Part(fields[0]), Quantity = quantity, Source = PartsListRow.Sources.Project});
                else
                    row.Quantity += quantity;
            }
        }
    }
}
