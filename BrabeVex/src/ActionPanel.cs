/*
 * Hosts the dockable Actions panel, whose four tool strips hold buttons that launch editor
 * commands. On load, each button is tagged with a command type. The panel's tool strips are then
 * walked, and each button with a Type tag gets a tooltip from that type's HelpStringAttribute plus
 * shared click and hover handlers. A click passes the tagged type to Editor.ExecuteCommand, and
 * hovering copies the help string into the main window's status text. SetToolStripsVisibility lets
 * the caller choose which strips match the current view.
 */
using BrabeVex.Commands;
using System;
using System.Windows.Forms;

namespace BrabeVex
{
    public partial class ActionPanel : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region constructors and methods
        public ActionPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Picks the strips for each view: the 3D model view gets the scaffolding strip,
        /// calculations/loads gets the project strip, and drawing gets the drawing strip.
        /// </summary>
        public void SetToolStripsVisibility(ViewType viewType)
        {
            // A view type not listed here matches no case, so every strip keeps whatever
            // visibility it had before.
            switch (viewType)
            {
                case ViewType.Model3d:
                    tsPartsList.Visible = false;
                    tsProject.Visible = false;
                    tsScaffolding.Visible = true;
                    tsDrawing.Visible = false;
                    break;

                // The parts-list view is the only one that shows two strips at once.
                case ViewType.PartsList:
                    tsPartsList.Visible = true;
                    tsProject.Visible = true;
                    tsScaffolding.Visible = false;
                    tsDrawing.Visible = false;
                    break;
                case ViewType.CalculationsLoads:
                    tsPartsList.Visible = false;
                    tsProject.Visible = true;
                    tsScaffolding.Visible = false;
                    tsDrawing.Visible = false;
                    break;
                case ViewType.Drawing:
                    tsPartsList.Visible = false;
                    tsProject.Visible = false;
                    tsScaffolding.Visible = false;
                    tsDrawing.Visible = true;
                    break;
            }
        }
        #endregion

        #region events handlers
        private void ActionPanel_Load(object sender, EventArgs e)
        {
            // Set commands to buttons
            tsbAddBay.Tag = typeof(AddBay);
            tsbAddLevel.Tag = typeof(AddLevel);
            tsbCsvExport.Tag = typeof(CsvExportPartsList);
            tsbDeleteDrawing.Tag = typeof(DeleteDrawingView);
            tsbEditProjectBusinessProposal.Tag = typeof(EditProjectInformations);
            tsbEditProjectPartsList.Tag = typeof(EditPartsList);
            tsbExcelExport.Tag = typeof(ExcelExportPartsList);
            tsbModelExport.Tag = typeof(Export3DModel);
            tsbTxtExport.Tag = typeof(TxtExportPartsListCommand);
            tsbMtxExport.Tag = typeof(MtxExportCommand);

            // Only direct children of the panel are scanned, so a button is wired only if its
            // strip is in Controls, as all four strips are after InitializeComponent.
            foreach (Control control in Controls)
            {
                if (control is ToolStrip)
                {
                    ToolStrip toolStrip = (ToolStrip)control;
                    foreach (ToolStripItem item in toolStrip.Items)
                    {
                        var tsButton = (item as ToolStripButton);
                        // Items that aren't buttons, such as title labels and separators, give a
                        // null tag and are skipped.
                        var tag = (tsButton?.Tag as Type);
                        if (tag != null)
                        {
                            var helpStringAttribute = Attribute.GetCustomAttribute(tag, typeof(HelpStringAttribute));
                            var helpString = ((HelpStringAttribute)helpStringAttribute).HelpString;
                            // The tooltip is set only when the help string is non-null, but the
                            // handlers below are attached either way.
                            if (helpString != null)
                                tsButton.ToolTipText = helpString;

                            // Set onclick events handler
                            tsButton.Click += btn_Click;

                            // Set mouse over events handler
                            tsButton.MouseEnter += btn_MouseEnter;
                            tsButton.MouseLeave += btn_MouseLeave;
                        }
                    }
                }
            }
        }
        private void btn_Click(object sender, EventArgs e)
        {
            // The command type comes from the Tag set in ActionPanel_Load, so this one handler
            // serves every tagged button.
            var type = (sender as ToolStripButton)?.Tag as Type;

            if (type == null) return;

            Editor.ExecuteCommand(type);
        }
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the status text pairs with btn_MouseEnter, which fills it with the hovered
            // command's help string.
            Application.MainWindow.StatusText = "";
        }
        private void btn_MouseEnter(object sender, EventArgs e)
        {
            var type = (sender as ToolStripButton)?.Tag as Type;

            if (type == null) return;

            // The attribute is looked up again on every hover instead of being cached from the
            // load pass.
            var helpStringAttribute = Attribute.GetCustomAttribute(type, typeof(HelpStringAttribute));
            var helpString = ((HelpStringAttribute)helpStringAttribute).HelpString;
            if (helpString != null)
                Application.MainWindow.StatusText = helpString;
        }

        #endregion

        private void tsbCsvExport_Click(object sender, EventArgs e)
        {
            // Runs the CSV parts-list export by its fixed type, apart from the Tag-based dispatch
            // in btn_Click.
            Editor.ExecuteCommand(typeof(CsvExportPartsList));
        }
    }
}
