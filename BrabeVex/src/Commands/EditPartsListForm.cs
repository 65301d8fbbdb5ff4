/*
 * Lets the user edit a parts list in a dialog without touching the caller's list until OK is
 * pressed. On load the list is deep-cloned and the clone is shown in the grid through a sorted
 * BindingListView. The grid, the add box and the context menu all edit only that clone. Each
 * change then refreshes the totals labels and the modified flag. When the dialog closes with a
 * result other than Cancel, the clone's rows are copied back into the original list and its
 * Revision is bumped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Equin.ApplicationFramework;
using Welrotix.UnitsOfMeasure;
using BrabeVex.PartsListServices;

namespace BrabeVex.Commands
{
    public partial class EditPartsListForm : Form
    {
        /// <summary>
        /// The caller's list; it is changed only in FormClosing, after the dialog was not
        /// cancelled.
        /// </summary>
        private readonly PartsList partsList;
        /// <summary>
        /// Working copy that every edit in the dialog applies to; created in Load, so it is null
        /// before the form is shown.
        /// </summary>
        private PartsList partsListClone;
        private readonly ProjectType projectType;

        private BindingListView<PartsListRow> blvPartsList;
        /// <summary>
        /// Set by UpdateTotals and cleared once in Load; in FormClosing it decides whether the
        /// active project is flagged as modified.
        /// </summary>
        private bool partsListModified;
        /// <summary>
        /// Handoff from CellValidating to CellValidated for the same cell; CellValidated clears it
        /// after use.
        /// </summary>
        private bool quantityEdited;
        private readonly Color hiddenRowForeColor = SystemColors.ControlDark;

        public EditPartsListForm(PartsList partsList, ProjectType projectType)
        {
            InitializeComponent();
            this.partsList = partsList;
            this.projectType = projectType;
        }

        #region Events
        private void EditPartsListForm_Load(object sender, EventArgs e)
        {
            // Editing a deep clone is what lets Cancel discard every change just by skipping the
            // copy-back in FormClosing.
            partsListClone = partsList.DeepClone();
            // Only the designer's columns appear; they read the row properties through their
            // DataPropertyName.
            dgvParts.AutoGenerateColumns = false;
            dgvParts.EndEdit();
            blvPartsList = new BindingListView<PartsListRow>(partsListClone);
            blvPartsList.ApplySort("Name ASC");
            dgvParts.DataSource = blvPartsList;
            UpdateTotals();
            // UpdateTotals just set the flag to true, so it must be cleared here or an untouched
            // dialog would mark the project modified.
            partsListModified = false;
            cbName.DataSource = Program.Catalog.Catalog;
        }

        private void EditPartsListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled dialog leaves the original list as it was and drops the clone.
            if (DialogResult == DialogResult.Cancel) return;
            if (partsListModified && Application.ProjectManager.ActiveProject != null)
                Application.ProjectManager.ActiveProject.Modified = true;
            //copy content
            partsList.Clear();
            // The rows are copied back on every non-cancelled close, even when nothing was edited,
            // and Revision is incremented each time.
            foreach (PartsListRow item in partsListClone)
            {
                partsList.Add(item);
            }
            partsList.Revision++;
        }

        private void dgvParts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Get Row
            if (e.RowIndex == -1 || e.ColumnIndex != dgcQty.Index) return;
            DataGridViewRow row = dgvParts.Rows[e.RowIndex];
            PartsListRow partsListRow = ((ObjectView<PartsListRow>) row.DataBoundItem).Object;
            // Added rows are skipped, so the yellow overridden-quantity background appears only on
            // rows whose Source is not Project.
            if (partsListRow.Source == PartsListRow.Sources.Project)
                return;
            DataGridViewCell qtyCell = row.Cells[e.ColumnIndex];
            // The colour is stored in the cell's own Style, so it stays until miResetQty_Click
            // sets it back to Window.
            if (partsListRow.QuantityIsOverriden)
                qtyCell.Style.BackColor = Color.LightGoldenrodYellow;
        }

        private void dgvParts_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Row colouring is skipped entirely for projects of type PartsList.
            if (projectType == ProjectType.PartsList) return;
            // Get Row
            if (e.RowIndex == -1) return;
            DataGridViewRow row = dgvParts.Rows[e.RowIndex];
            PartsListRow partsListRow = ((ObjectView<PartsListRow>)row.DataBoundItem).Object;
            if (partsListRow.Hidden)
                row.DefaultCellStyle.ForeColor = hiddenRowForeColor;
            // This check comes after the hidden one, so a hidden added row shows RoyalBlue rather
            // than the hidden grey.
            if (partsListRow.Source == PartsListRow.Sources.Project)
                row.DefaultCellStyle.ForeColor = Color.RoyalBlue;
        }

        private void miDeletePartsListRow_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Translate.ConfirmRowDelete, Translate.Confirm, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.No) return;
            foreach (DataGridViewRow row in dgvParts.SelectedRows)
            {
                PartsListRow partsListRow = ((ObjectView<PartsListRow>)row.DataBoundItem).Object;
                // Only added rows can be deleted; other selected rows are silently left in place.
                if (partsListRow.Source == PartsListRow.Sources.Project)
                {
                    partsListClone.Remove(partsListRow);
                }
            }
            blvPartsList.Refresh();
            UpdateTotals();
        }

        private void UpdateTotals()
        {
            lbPartsTotalWeight.Text = partsListClone.TotalWeight.ToString("###,##0.00\\ kg");
            // Right-aligns the weight label against the left edge of the total price column, e.g.
            // a grid right edge of 709, a column width of 100 and a label width of 69 give Left =
            // 540.
            lbPartsTotalWeight.Left = dgvParts.Right - dgcTotalPrice.Width - lbPartsTotalWeight.Width;
            lbPartsTotalPrice.Text = partsListClone.TotalPrice.ToString("c");
            lbPartsTotalPrice.Left = dgvParts.Right - lbPartsTotalPrice.Width;
            // Every caller but cell validation, which restores the flag itself, is an edit, so
            // refreshing the totals also records that the list changed.
            partsListModified = true;
        }

        private void dgvParts_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // This runs for every column, so the tooltip text is set on whichever cell was
            // validated, not only quantity cells.
            DataGridViewRow row = dgvParts.Rows[e.RowIndex];
            PartsListRow partsListRow = ((ObjectView<PartsListRow>) row.DataBoundItem).Object;
            row.Cells[e.ColumnIndex].ToolTipText = $"Quantité issue du modèle : {partsListRow.Quantity}";
            // The flag is captured before UpdateTotals forces it to true.
            bool modified = partsListModified || quantityEdited;
            UpdateTotals();
            // Validation also runs when the focus merely moves, so only an edited quantity marks
            // the list modified.
            partsListModified = modified;
            quantityEdited = false;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // Safe to cast because btAdd is enabled only while cbName has a selected catalog
            // entry.
            DatasetCatalog.CatalogRow productRow = (DatasetCatalog.CatalogRow) ((DataRowView)cbName.SelectedItem).Row;
            //Find existing
            PartsListRow existingRow = partsListClone.FindRowByPartName(productRow.name);
            // Adding a part that is already listed adds to its current quantity, e.g. 4 in the
            // list plus 3 requested gives 7, instead of creating a duplicate row.
            if (existingRow != null) // merge
            {
                existingRow.CurrentQuantity += (int) udQty.Value;
            }
            else
            {
                PartsListRow row = new PartsListRow
                {
                    Part = new Part(productRow.name),
                    Quantity = (int) udQty.Value,
                    Source = PartsListRow.Sources.Project
                };
                partsListClone.Add(row);
            }
            blvPartsList.Refresh();
            UpdateTotals();
        }

        private void ctxPartsList_Opening(object sender, CancelEventArgs e)
        {
            // With no selection the menu does not open at all.
            if (dgvParts.SelectedRows.Count == 0) e.Cancel = true;
            else
            {
                bool hasCreatedRow = false;
                bool hasActiveRow = false;
                bool hasHiddenRow = false;
                bool hasModifiedRow = false;
                // Each menu item is shown if at least one selected row qualifies, so a mixed
                // selection can offer both Show and Hide.
                foreach (DataGridViewRow row in dgvParts.SelectedRows)
                {
                    PartsListRow partsListRow = ((ObjectView<PartsListRow>) row.DataBoundItem).Object;
                    if (partsListRow.Source == PartsListRow.Sources.Project)
                        hasCreatedRow = true;
                    if (partsListRow.Hidden)
                        hasHiddenRow = true;
                    else
                        hasActiveRow = true;
                    if (partsListRow.QuantityIsOverriden)
                        hasModifiedRow = true;
                }
                miDeletePartsListRow.Visible = hasCreatedRow;
                miHidePartsListRow.Visible = hasActiveRow;
                miShowPartsListRow.Visible = hasHiddenRow;
                miResetQty.Visible = hasModifiedRow;
            }
        }

        private void miHidePartsListRow_Click(object sender, EventArgs e)
        {
            SetSelectedRowVisibility(false);
        }

        private void miShowPartsListRow_Click(object sender, EventArgs e)
        {
            SetSelectedRowVisibility(true);
        }

        private void SetSelectedRowVisibility(bool visibility)
        {
            // Commits any pending cell edit before the selected rows are changed.
            dgvParts.EndEdit();
            foreach (DataGridViewRow row in dgvParts.SelectedRows)
            {
                PartsListRow partsListRow = ((ObjectView<PartsListRow>)row.DataBoundItem).Object;
                partsListRow.Hidden = !visibility;
                row.DefaultCellStyle.ForeColor = visibility ? SystemColors.WindowText : hiddenRowForeColor;
            }
            UpdateTotals();
        }

        private void miResetQty_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvParts.SelectedRows)
            {
                PartsListRow partsListRow = ((ObjectView<PartsListRow>)row.DataBoundItem).Object;
                partsListRow.ResetQuantity();
                // The background is cleared by hand because CellPainting only ever sets the yellow
                // colour and never removes it.
                DataGridViewCell cell = row.Cells[dgcQty.Index];
                cell.ToolTipText = "";
                cell.Style.BackColor = SystemColors.Window;
            }
            UpdateTotals();
        }

        private void dgvParts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != dgcQty.Index) return;
            int quantity;
            // Rejects text that is not an integer or is zero or negative, and keeps the user in
            // the cell.
            if (!int.TryParse(e.FormattedValue.ToString(), out quantity) || quantity <= 0)
            {
                Messages.Error(BrabeVexStrings.NeedPositiveInteger, System.Windows.Forms.Application.ProductName);
                e.Cancel = true;
            }
            // True only when the text differs from what the cell showed or the cell is dirty, e.g.
            // "3" retyped over "3" after tabbing through leaves it false.
            quantityEdited = dgvParts.IsCurrentCellDirty || e.FormattedValue.ToString() != dgvParts[e.ColumnIndex, e.RowIndex].FormattedValue?.ToString();
        }

        private void cbName_Enter(object sender, EventArgs e)
        {
            // While the combo box has focus, Enter does not trigger OK and close the dialog.
            AcceptButton = null;
        }

        private void cbName_Leave(object sender, EventArgs e)
        {
            AcceptButton = btOk;
        }

        private void cbName_Format(object sender, ListControlConvertEventArgs e)
        {
            DatasetCatalog.CatalogRow productRow = (DatasetCatalog.CatalogRow) ((DataRowView)e.ListItem).Row;
            // Lets the entry be found by reference or description, because autocomplete matches
            // against this displayed text.
            e.Value = productRow.name + " - " + productRow.shortDescription;
        }

        private void cbName_TextChanged(object sender, EventArgs e)
        {
            btAdd.Enabled = cbName.SelectedIndex != -1;
        }
        #endregion
    }
}
