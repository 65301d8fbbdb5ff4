/*
 * Builds the material list as a MigraDoc document for the active project. MakeDoc stores the
 * project and creates a fresh document. It then runs the inherited page setup, styles and content
 * section, and the content section writes the title and project details into the page header.
 * Below that it lays out three bordered address boxes and hands off to AddPartsListTableToDoc to
 * append the parts table. The project field is shared state and must be assigned before
 * DefineContentSection runs, because that override reads it.
 */
using System.Collections.Generic;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using BrabeVex.Documents;
using BrabeVex.PartsListTable;

namespace BrabeVex.PartsListServices
{
    class MaterialList : Documents.Document
    {
        /// <summary>
        /// Assigned at the start of each MakeDoc call and read by DefineContentSection, so that
        /// override depends on MakeDoc having run first.
        /// </summary>
        protected Project project;

        // Make list of material
        public MigraDocCore.DocumentObjectModel.Document MakeDoc()
        {
            // Retrieves project
            project = Application.ProjectManager.ActiveProject;

            // A new document on every call, so a rebuild never adds to an earlier build's
            // sections; it must exist before DefineContentSection, which sets its Info.Subject.
            migraDocDocument = new MigraDocCore.DocumentObjectModel.Document();

            // Set page layout
            DefaultPageSetup(BrabeVexStrings.PartsListPageTitle,
                BrabeVex.Properties.Settings.Default.EstimateWriterName,
                "45mm");

            DefineStyles();

            DefineContentSection();

            // Write document core details infos in header
            migraDocDocument.LastSection.AddParagraph();
            // Five columns of 56, 6, 56, 6 and 56 mm, 180 mm in all. The 6 mm columns stay empty
            // as gaps. Only cells 0, 2 and 4 turn their borders on, so three separate light gray
            // boxes appear while the rest of the table stays borderless.
            Table table = migraDocDocument.LastSection.AddTable();
            table.Borders.Visible = false;
            table.TopPadding = 5;
            table.BottomPadding = 5;
            table.LeftPadding = -1;
            table.RightPadding = 5;
            table.Borders.Color = Colors.LightGray;
            table.Style = "Table";
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            column.Width = "56mm";
            Column column1 = table.AddColumn();
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1.Width = "6mm";
            Column column2 = table.AddColumn();
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2.Width = "56mm";
            Column column3 = table.AddColumn();
            column3.Format.Alignment = ParagraphAlignment.Left;
            column3.Width = "6mm";
            Column column4 = table.AddColumn();
            column4.Format.Alignment = ParagraphAlignment.Left;
            column4.Width = "56mm";
            table.Rows.Height = "25mm";
            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;

            // Each box holds a label, an empty line, then the address. With no project or no
            // address, the address line is empty and the box still shows its label.
            StringBuilder addr_site = new StringBuilder();
            addr_site.AppendLine(BrabeVexStrings.SiteAdress);
            addr_site.AppendLine("");
            addr_site.AppendLine((project != null && project.SiteAddress != null) ? project.SiteAddress.ToString(Address.Options.MultiLine) : "");

            row.Cells[0].AddParagraph(addr_site.ToString());
            row.Cells[0].Borders.Visible = true;
            StringBuilder addr_user = new StringBuilder();
            addr_user.AppendLine(BrabeVexStrings.UserCompany);
            addr_user.AppendLine("");
            // For both companies the city line comes first, then the name and the mailing address.
            addr_user.AppendLine((project != null && project.UserCompany != null) ? project.UserCompany.ToString(Address.Options.City) : "");
            addr_user.AppendLine((project != null && project.UserCompany != null) ? project.UserCompany.ToString(Address.Options.MultiLine) : "");

            row.Cells[2].AddParagraph(addr_user.ToString());
            row.Cells[2].Borders.Visible = true;
            StringBuilder addr_install = new StringBuilder();
            addr_install.AppendLine(BrabeVexStrings.InstallationCompagny);
            addr_install.AppendLine("");
            addr_install.AppendLine((project != null && project.InstallCompany != null) ? project.InstallCompany.ToString(Address.Options.City) : "");
            addr_install.AppendLine((project != null && project.InstallCompany != null) ? project.InstallCompany.ToString(Address.Options.MultiLine) : "");

            row.Cells[4].AddParagraph(addr_install.ToString());
            row.Cells[4].Borders.Visible = true;

            // Write Parts List Table
            AddPartsListTableToDoc addPartsListTableToDoc = new AddPartsListTableToDoc();
            // The parts table goes into the same last section, after the boxes; true adds the
            // price and amount columns.
            addPartsListTableToDoc.AddPartsListTable(project, migraDocDocument, true);

            return migraDocDocument;
        }

        public override void DefineContentSection()
        {
            base.DefineContentSection();

            Paragraph titleHeader = section.Headers.Primary.AddParagraph();
            titleHeader.Format.Alignment = ParagraphAlignment.Right;
            titleHeader.AddFormattedText(BrabeVexStrings.LetterMaterialList, "DocumentTitle");
            titleHeader.Format.SpaceAfter = "5mm";

            Paragraph paraCoreInfo = section.Headers.Primary.AddParagraph();
            paraCoreInfo.Format.Alignment = ParagraphAlignment.Left;
            // The 50 mm tab stop indents the project lines; each AddTab below jumps to it.
            paraCoreInfo.Format.AddTabStop("50mm");
            paraCoreInfo.AddTab();
            paraCoreInfo.AddText(string.Format(BrabeVexStrings.LetterProjectName,
                project.Name));
            // With a number, a right-aligned stop at 180 mm puts it at the right edge of the name
            // line. Without one, an extra break is added, so the created-on line follows an empty
            // line instead of coming right after the name.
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
            // The "d" format gives the current culture's short date pattern.
            paraCoreInfo.AddText(string.Format(BrabeVexStrings.LetterProjectCreatedOn,
                project.CreatedOn.ToString("d")));

            // set file name as std one
            migraDocDocument.Info.Subject = project.Name;
        }

    }
}
