/*
 * Appends a project's parts list to a MigraDoc document as a table: it sorts the list, builds the
 * columns and a heading row, writes one row per visible part and ends with a totals row. The
 * showPartPrice flag decides whether price and amount columns exist, which moves the quantity cell
 * from index 3 to 4 in the heading and data rows. Prices come from the sale or rent figures
 * depending on the project's funding.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using BrabeVex.PartsListServices;

namespace BrabeVex.PartsListTable
{
    class AddPartsListTableToDoc
    {
        /// <summary>
        /// When it has a value, it is printed in the totals row instead of the list's own total
        /// price; left null, the list's sale or rent total is used.
        /// </summary>
        public decimal? TotalPriceParts { get; set; }

        /// <summary>
        /// Creating parts list table
        /// </summary>
        /// <param name="project"></param>
        /// <param name="doc"></param>
        public void AddPartsListTable(Project project, Document doc, bool showPartPrice)
        {
            // Sorts the list before its rows are read, so the table follows the sorted order.
            project.PartsList.Sort();

            doc.LastSection.AddParagraph();

            Table table = doc.LastSection.AddTable();
            table.Borders.Visible = true;
            table.TopPadding = 5;
            table.LeftPadding = -1;
            table.RightPadding = 5;
            table.BottomPadding = 5;
            table.Style = "Table";
            
            // Widths with prices add up to 2 + 7.5 + 2.25 + 2.25 + 1.5 + 2.5 = 18 cm. Without
            // prices the description grows to 12 cm, so the table spans 2 + 12 + 2.25 + 1.5 =
            // 17.75 cm.
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "2cm";
           
            Column columnDescription = table.AddColumn();
            columnDescription.Format.Alignment = ParagraphAlignment.Left;
            columnDescription.Width = (showPartPrice ? "7.5cm" : "12cm");
           
            Column columnWeight = table.AddColumn();
            columnWeight.Format.Alignment = ParagraphAlignment.Left;
            columnWeight.Width = "2.25cm";

            if (showPartPrice)
            {
                Column columnPrice = table.AddColumn();
                columnPrice.Format.Alignment = ParagraphAlignment.Left;
                columnPrice.Width = "2.25cm";
            }

            Column columnQuantity = table.AddColumn();
            columnQuantity.Format.Alignment = ParagraphAlignment.Left;
            columnQuantity.Width = "1.5cm";

            if (showPartPrice)
            {
                Column columnAmount = table.AddColumn();
                columnAmount.Format.Alignment = ParagraphAlignment.Left;
                columnAmount.Width = "2.5cm";
            }

            #region Header row

            Row headerRow = table.AddRow();
            // HeadingFormat makes MigraDoc repeat this row at the top of each page the table
            // spans.
            headerRow.HeadingFormat = true;
            headerRow.VerticalAlignment = VerticalAlignment.Center;
            headerRow.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            headerRow.Cells[0].AddParagraph("Article");
            headerRow.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            headerRow.Cells[0].Borders.Visible = true;
            headerRow.Cells[1].AddParagraph("Désignation");
            headerRow.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            headerRow.Cells[1].Borders.Visible = true;
            headerRow.Cells[2].AddParagraph("Poids");
            headerRow.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            headerRow.Cells[2].Borders.Visible = true;

            if (showPartPrice)
            {
                headerRow.Cells[3].AddParagraph("Prix");
                headerRow.Cells[3].Format.Alignment = ParagraphAlignment.Center;
                headerRow.Cells[3].Borders.Visible = true;
                headerRow.Cells[4].AddParagraph("Qté");
                headerRow.Cells[4].Format.Alignment = ParagraphAlignment.Center;
                headerRow.Cells[4].Borders.Visible = true;
                headerRow.Cells[5].AddParagraph("Montant");
                headerRow.Cells[5].Format.Alignment = ParagraphAlignment.Center;
                headerRow.Cells[5].Borders.Visible = true;
            }
            else
            {
                headerRow.Cells[3].AddParagraph("Qté");
                headerRow.Cells[3].Format.Alignment = ParagraphAlignment.Center;
                headerRow.Cells[3].Borders.Visible = true;
            }

            #endregion

            #region Parts list

            // Counts only visible rows; it drives the alternating shading and the check for the
            // last row.
            int count = 0;

            foreach (PartsListRow partRow in project.PartsList)
            {
                if (partRow.Hidden)
                    continue;

                Row tableRow = table.AddRow();
                count += 1;

                // Every second visible row gets a light fill, so the first is clear, the second
                // shaded, and so on, whatever hidden rows lie between them.
                tableRow.Shading.Color = ((count % 2 == 0) ? Colors.WhiteSmoke : Colors.Transparent);
                // Inner bottom borders are turned off so the rows run together; only the last
                // visible row gets its border back.
                tableRow.Borders.Bottom.Visible = false;
                tableRow.Cells[0].AddParagraph(partRow.Name);
                tableRow.Cells[0].Format.Alignment = ParagraphAlignment.Left;
                tableRow.Cells[0].VerticalAlignment = VerticalAlignment.Center;

                // An empty description leaves the cell without a paragraph.
                if (!string.IsNullOrEmpty(partRow.ShortDescription))
                {
                    tableRow.Cells[1].AddParagraph(partRow.ShortDescription);
                    tableRow.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                    tableRow.Cells[1].VerticalAlignment = VerticalAlignment.Center;
                }

                // Shows the line weight, not the unit weight: 2.5 kg at quantity 4 prints 10.00
                // kg, with group and decimal separators taken from the current culture.
                decimal total = partRow.Weight * partRow.CurrentQuantity;
                tableRow.Cells[2].AddParagraph(total.ToString("###,##0.00 kg"));
                tableRow.Cells[2].Format.Alignment = ParagraphAlignment.Right;
                tableRow.Cells[2].VerticalAlignment = VerticalAlignment.Center;

                if (showPartPrice)
                {
                    // Price is used when the project is sold and PriceForRent for any other
                    // funding; the line amount below makes the same choice.
                    tableRow.Cells[3].AddParagraph(
                        ((project.Funding == ProjectFunding.Sell) ?
                        partRow.Price : partRow.PriceForRent).ToString("###,##0.00 €"));
                    tableRow.Cells[3].Format.Alignment = ParagraphAlignment.Right;
                    tableRow.Cells[3].VerticalAlignment = VerticalAlignment.Center;
                    tableRow.Cells[4].AddParagraph(partRow.CurrentQuantity.ToString());
                    tableRow.Cells[4].Format.Alignment = ParagraphAlignment.Right;
                    tableRow.Cells[4].VerticalAlignment = VerticalAlignment.Center;
                    tableRow.Cells[5].AddParagraph(
                        ((project.Funding == ProjectFunding.Sell) ?
                        partRow.TotalPrice : partRow.TotalPriceForRent).ToString("###,##0.00 €"));
                    tableRow.Cells[5].Format.Alignment = ParagraphAlignment.Right;
                    tableRow.Cells[5].VerticalAlignment = VerticalAlignment.Center;
                }
                else
                {
                    tableRow.Cells[3].AddParagraph(partRow.CurrentQuantity.ToString());
                    tableRow.Cells[3].Format.Alignment = ParagraphAlignment.Right;
                    tableRow.Cells[3].VerticalAlignment = VerticalAlignment.Center;
                }

                // True only for the last visible row. With 10 rows of which 2 are hidden, the 8th
                // row shown gets the bottom border; if every row is hidden, none does.
                if (count == project.PartsList.Count - project.PartsList.HiddenRowsCount)
                {
                    tableRow.Borders.Bottom.Visible = true;
                }
            }
            

            #endregion

            #region Totals row

            // The totals row has no borders. Cell 0 merged with the next two spans article,
            // description and weight, so the total weight sits right-aligned under the weight
            // column.
            Row row = table.AddRow();
            row.Borders.Visible = false;
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Format.Font.Bold = true;
            row.Cells[0].AddParagraph(string.Format(BrabeVexStrings.Total,
                project.PartsList.TotalWeight.ToString("###,##0.00 kg")));
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;

            if (showPartPrice)
            {
                row.Cells[3].Format.Font.Bold = true;
                // Merged with the next two cells, it spans price, quantity and amount; without
                // prices the row holds only the weight total.
                row.Cells[3].MergeRight = 2;
                row.Cells[3].AddParagraph(
                    (TotalPriceParts.HasValue ? TotalPriceParts.Value :
                    ((project.Funding == ProjectFunding.Sell) ?
                    project.PartsList.TotalPrice : project.PartsList.TotalPriceForRent)).ToString("###,##0.00 €"));
                row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
                row.Cells[3].VerticalAlignment = VerticalAlignment.Center;
            }
            #endregion

        }

    }
}
