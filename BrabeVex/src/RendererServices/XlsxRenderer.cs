using System;
using System.IO;
using System.Linq;
using BrabeVex.PartsListServices;
using SpreadsheetLight;

namespace BrabeVex.RendererServices
{
    /// <summary>
    /// Writes the parts list of a project as an Excel workbook, with the columns of the printed
    /// parts list (AddPartsListTableToDoc): article, designation, weight, [price], quantity,
    /// [amount], then a totals row. Hidden rows are left out.
    /// </summary>
    public class XlsxRenderer
    {
        private const string Extension = ".xlsx";
        private readonly Project project;

        public XlsxRenderer(Project project)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            this.project = project;
        }

        /// <summary>
        /// Writes the workbook. A file name without the .xlsx extension gets it, and fileName is
        /// left holding the name actually written. Prices and amounts are written only when
        /// showPartPrice is set (sale or rent prices after the project's funding).
        /// </summary>
        public void Render(ref string fileName, bool showPartPrice)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");
            if (!string.Equals(Path.GetExtension(fileName), Extension, StringComparison.OrdinalIgnoreCase))
                fileName += Extension;

            PartsList partsList = project.PartsList;
            bool sale = project.Funding == ProjectFunding.Sell;
            using (var document = new SLDocument())
            {
                int columnCount = showPartPrice ? 6 : 4;
                int quantityColumn = showPartPrice ? 5 : 4;
                var bold = new SLStyle {Font = {Bold = true}};
                document.SetCellStyle(1, 1, 1, columnCount, bold);
                document.SetCellValue(1, 1, "Article");
                document.SetCellValue(1, 2, "Désignation");
                document.SetCellValue(1, 3, "Poids (kg)");
                if (showPartPrice)
                {
                    document.SetCellValue(1, 4, "Prix");
                    document.SetCellValue(1, 6, "Montant");
                }
                document.SetCellValue(1, quantityColumn, "Qté");

                int line = 1;
                foreach (PartsListRow row in partsList.Where(r => !r.Hidden).OrderBy(r => r.Name, StringComparer.Ordinal))
                {
                    line++;
                    document.SetCellValue(line, 1, row.Name ?? "");
                    document.SetCellValue(line, 2, row.ShortDescription ?? "");
                    document.SetCellValue(line, 3, (double) row.TotalWeight);
                    document.SetCellValue(line, quantityColumn, (double) row.CurrentQuantity);
                    if (showPartPrice)
                    {
                        document.SetCellValue(line, 4, (double) (sale ? row.Price : row.PriceForRent));
                        document.SetCellValue(line, 6, (double) (sale ? row.TotalPrice : row.TotalPriceForRent));
                    }
                }

                line++;
                document.SetCellStyle(line, 1, line, columnCount, bold);
                document.SetCellValue(line, 2, "Total");
                document.SetCellValue(line, 3, (double) partsList.TotalWeight);
                if (showPartPrice)
                    document.SetCellValue(line, 6, (double) (sale ? partsList.TotalPrice : partsList.TotalPriceForRent));

                document.AutoFitColumn(1, columnCount);
                document.SaveAs(fileName);
            }
        }
    }
}
