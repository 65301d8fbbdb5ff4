/*
 * Builds a MigraDoc document with one row per BaySide of the active project's first scaffolding.
 * Each row gives the operating load, and the frontage and street operating loads and dead weights.
 * MakeDoc stores the active project in the field before calling DefineContentSection, which reads
 * it for the page header. It then adds a six-column table whose header row repeats. With no
 * scaffolding, the table holds only its header row.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex.CalculationsServices
{
    /// <summary>
    /// Builds the loads report: for each upright line of the first scaffolding, the operating load
    /// and, on the frontage and street sides, the operating load and the dead weight.
    /// </summary>
    class CalculationsLoads : Documents.Document
    {
        protected Project project;

        public MigraDocCore.DocumentObjectModel.Document MakeDoc()
        {
            // Must be set before DefineContentSection below, which reads the project's name,
            // number and creation date.
            project = Application.ProjectManager.ActiveProject;

            migraDocDocument = new MigraDocCore.DocumentObjectModel.Document();

            DefaultPageSetup(BrabeVexStrings.CalculationsLoadsPageTitle,
                BrabeVex.Properties.Settings.Default.EstimateWriterName,
                "45mm");

            DefineStyles();

            DefineContentSection();

            migraDocDocument.LastSection.AddParagraph();
            Table table = migraDocDocument.LastSection.AddTable();
            table.Borders.Visible = true;
            table.TopPadding = 5;
            table.LeftPadding = -1;
            table.RightPadding = 5;
            table.BottomPadding = 5;
            table.Style = "Table";

            // Six 3cm columns fill the 18cm between the margins.
            for (int i = 0; i < 6; i++)
            {
                Column column = table.AddColumn();
                // The first column holds the bay-side name; the five load columns are
                // right-aligned so the figures line up.
                column.Format.Alignment = (i == 0 ? ParagraphAlignment.Left : ParagraphAlignment.Right);
                column.Width = "3cm";
            }

            Row header = table.AddRow();
            // The heading row is repeated at the top of each page when the table runs onto several
            // pages.
            header.HeadingFormat = true;
            header.VerticalAlignment = VerticalAlignment.Center;
            string[] titles = { "File", "Charge d'exploitation", "Façade : charge d'exploitation", "Façade : poids propre", "Rue : charge d'exploitation", "Rue : poids propre" };
            for (int i = 0; i < titles.Length; i++)
            {
                header.Cells[i].AddParagraph(titles[i]);
                header.Cells[i].Format.Alignment = ParagraphAlignment.Center;
                header.Cells[i].Format.Font.Bold = true;
            }

            // Only Scaffoldings[0] is reported; any further scaffoldings are left out of the
            // table.
            if (project.Scaffoldings.Count > 0)
            {
                foreach (BaySide baySide in project.Scaffoldings[0].BaysSides)
                {
                    Row row = table.AddRow();
                    row.VerticalAlignment = VerticalAlignment.Center;
                    row.Cells[0].AddParagraph(baySide.Name);
                    row.Cells[1].AddParagraph(baySide.OperatingLoad.ToString());
                    row.Cells[2].AddParagraph(baySide.FrontageOperatingLoad.ToString());
                    row.Cells[3].AddParagraph(FormatWeight(baySide.GetDeadWeight(FsSide.Frontage)));
                    row.Cells[4].AddParagraph(baySide.StreetOperatingLoad.ToString());
                    row.Cells[5].AddParagraph(FormatWeight(baySide.GetDeadWeight(FsSide.Street)));
                }
            }

            return migraDocDocument;
        }

        /// <summary>
        /// Dead weights are given in daN like the loads (Force.ToString).
        /// </summary>
        static string FormatWeight(Weight weight)
        {
            // N0 rounds to a whole number with the current culture's group separator; for example
            // 1234.6 gives "1,235 daN" under an English culture.
            return string.Format("{0:N0} daN", weight.DecaNewton);
        }

        public override void DefineContentSection()
        {
            // The base call creates the section whose primary header is filled below.
            base.DefineContentSection();

            Paragraph titleHeader = section.Headers.Primary.AddParagraph();
            titleHeader.Format.Alignment = ParagraphAlignment.Right;
            titleHeader.AddFormattedText(BrabeVexStrings.CalculationsLoadsPageTitle, "DocumentTitle");
            titleHeader.Format.SpaceAfter = "5mm";

            Paragraph paraCoreInfo = section.Headers.Primary.AddParagraph();
            paraCoreInfo.Format.Alignment = ParagraphAlignment.Left;
            // Each text starts after a tab, so the name and the date both begin at 50mm.
            paraCoreInfo.Format.AddTabStop("50mm");
            paraCoreInfo.AddTab();
            paraCoreInfo.AddText(string.Format(BrabeVexStrings.LetterProjectName,
                project.Name));
            // When there is a number, it is right-aligned at 180mm on the name's line; without
            // one, the extra line break leaves a blank line before the creation date.
            if (!string.IsNullOrEmpty(project.Number))
            {
                paraCoreInfo.Format.AddTabStop("180mm", TabAlignment.Right);
                paraCoreInfo.AddTab();
                paraCoreInfo.AddText(string.Format(BrabeVexStrings.LetterProjectNumber,
                    project.Number));
            }
            else
            {
                paraCoreInfo.AddLineBreak();
            }

            paraCoreInfo.AddLineBreak();
            paraCoreInfo.AddTab();
            paraCoreInfo.AddText(string.Format(BrabeVexStrings.LetterProjectCreatedOn,
                project.CreatedOn.ToString("d")));

            migraDocDocument.Info.Subject = project.Name;
        }
    }
}
