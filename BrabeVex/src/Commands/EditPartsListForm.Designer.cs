namespace BrabeVex.Commands
{
    partial class EditPartsListForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle qtyCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle weightCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle weightTotalCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle totalPriceCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.dgvParts = new System.Windows.Forms.DataGridView();
            this.dgcRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcWeightTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcTotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxPartsList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDeletePartsListRow = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowPartsListRow = new System.Windows.Forms.ToolStripMenuItem();
            this.miHidePartsListRow = new System.Windows.Forms.ToolStripMenuItem();
            this.miResetQty = new System.Windows.Forms.ToolStripMenuItem();
            this.lbUserRowLegend = new System.Windows.Forms.Label();
            this.lbQtyLegend = new System.Windows.Forms.Label();
            this.gbAdd = new System.Windows.Forms.GroupBox();
            this.cbName = new System.Windows.Forms.ComboBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.udQty = new System.Windows.Forms.NumericUpDown();
            this.lbName = new System.Windows.Forms.Label();
            this.lbPartsTotalWeight = new System.Windows.Forms.Label();
            this.lbPartsTotalPrice = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).BeginInit();
            this.ctxPartsList.SuspendLayout();
            this.gbAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udQty)).BeginInit();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(541, 403);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "&OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(622, 403);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // dgvParts
            // 
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToDeleteRows = false;
            this.dgvParts.AllowUserToResizeColumns = false;
            this.dgvParts.AllowUserToResizeRows = false;
            this.dgvParts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcRef,
            this.dgcDescription,
            this.dgcQty,
            this.dgcWeight,
            this.dgcPrice,
            this.dgcWeightTotal,
            this.dgcTotalPrice});
            this.dgvParts.ContextMenuStrip = this.ctxPartsList;
            this.dgvParts.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvParts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvParts.Location = new System.Drawing.Point(5, 5);
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.RowHeadersVisible = false;
            this.dgvParts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParts.Size = new System.Drawing.Size(704, 316);
            this.dgvParts.TabIndex = 86;
            this.dgvParts.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvParts_CellPainting);
            this.dgvParts.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParts_CellValidated);
            this.dgvParts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvParts_CellValidating);
            this.dgvParts.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvParts_RowPrePaint);
            // 
            // dgcRef
            // 
            this.dgcRef.DataPropertyName = "Name";
            this.dgcRef.FillWeight = 60F;
            this.dgcRef.HeaderText = "Réf.";
            this.dgcRef.Name = "dgcRef";
            this.dgcRef.ReadOnly = true;
            // 
            // dgcDescription
            // 
            this.dgcDescription.DataPropertyName = "ShortDescription";
            this.dgcDescription.FillWeight = 300F;
            this.dgcDescription.HeaderText = "Désignation";
            this.dgcDescription.Name = "dgcDescription";
            this.dgcDescription.ReadOnly = true;
            // 
            // dgcQty
            // 
            this.dgcQty.DataPropertyName = "CurrentQuantity";
            qtyCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            qtyCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dgcQty.DefaultCellStyle = qtyCellStyle;
            this.dgcQty.FillWeight = 50F;
            this.dgcQty.HeaderText = "Qté";
            this.dgcQty.Name = "dgcQty";
            // 
            // dgcWeight
            // 
            this.dgcWeight.DataPropertyName = "Weight";
            weightCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weightCellStyle.Format = "#,##0.00\\ kg;-#,##0.00\\ kg;-";
            weightCellStyle.NullValue = "-";
            this.dgcWeight.DefaultCellStyle = weightCellStyle;
            this.dgcWeight.FillWeight = 60F;
            this.dgcWeight.HeaderText = "Poids";
            this.dgcWeight.Name = "dgcWeight";
            this.dgcWeight.ReadOnly = true;
            // 
            // dgcPrice
            // 
            this.dgcPrice.DataPropertyName = "Price";
            priceCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            priceCellStyle.Format = "#,##0.00\\ €;-#,##0.00\\ €;-";
            priceCellStyle.NullValue = "-";
            this.dgcPrice.DefaultCellStyle = priceCellStyle;
            this.dgcPrice.FillWeight = 60F;
            this.dgcPrice.HeaderText = "Prix";
            this.dgcPrice.Name = "dgcPrice";
            this.dgcPrice.ReadOnly = true;
            // 
            // dgcWeightTotal
            // 
            this.dgcWeightTotal.DataPropertyName = "TotalWeight";
            weightTotalCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weightTotalCellStyle.Format = "#,##0.00\\ kg;-#,##0.00\\ kg;-";
            weightTotalCellStyle.NullValue = "-";
            this.dgcWeightTotal.DefaultCellStyle = weightTotalCellStyle;
            this.dgcWeightTotal.HeaderText = "Poids total";
            this.dgcWeightTotal.Name = "dgcWeightTotal";
            this.dgcWeightTotal.ReadOnly = true;
            // 
            // dgcTotalPrice
            // 
            this.dgcTotalPrice.DataPropertyName = "TotalPrice";
            totalPriceCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            totalPriceCellStyle.Format = "#,##0.00\\ €;-#,##0.00\\ €;-";
            totalPriceCellStyle.NullValue = "-";
            this.dgcTotalPrice.DefaultCellStyle = totalPriceCellStyle;
            this.dgcTotalPrice.HeaderText = "Prix total";
            this.dgcTotalPrice.Name = "dgcTotalPrice";
            this.dgcTotalPrice.ReadOnly = true;
            // 
            // ctxPartsList
            // 
            this.ctxPartsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDeletePartsListRow,
            this.miShowPartsListRow,
            this.miHidePartsListRow,
            this.miResetQty});
            this.ctxPartsList.Name = "ctxPartsList";
            this.ctxPartsList.Size = new System.Drawing.Size(174, 92);
            this.ctxPartsList.Opening += new System.ComponentModel.CancelEventHandler(this.ctxPartsList_Opening);
            // 
            // miDeletePartsListRow
            // 
            this.miDeletePartsListRow.Name = "miDeletePartsListRow";
            this.miDeletePartsListRow.Size = new System.Drawing.Size(173, 22);
            this.miDeletePartsListRow.Text = "&Supprimer";
            this.miDeletePartsListRow.Click += new System.EventHandler(this.miDeletePartsListRow_Click);
            // 
            // miShowPartsListRow
            // 
            this.miShowPartsListRow.Name = "miShowPartsListRow";
            this.miShowPartsListRow.Size = new System.Drawing.Size(173, 22);
            this.miShowPartsListRow.Text = "&Afficher";
            this.miShowPartsListRow.Click += new System.EventHandler(this.miShowPartsListRow_Click);
            // 
            // miHidePartsListRow
            // 
            this.miHidePartsListRow.Name = "miHidePartsListRow";
            this.miHidePartsListRow.Size = new System.Drawing.Size(173, 22);
            this.miHidePartsListRow.Text = "&Masquer";
            this.miHidePartsListRow.Click += new System.EventHandler(this.miHidePartsListRow_Click);
            // 
            // miResetQty
            // 
            this.miResetQty.Name = "miResetQty";
            this.miResetQty.Size = new System.Drawing.Size(173, 22);
            this.miResetQty.Text = "&Rétablir la quantité";
            this.miResetQty.Click += new System.EventHandler(this.miResetQty_Click);
            // 
            // lbUserRowLegend
            // 
            this.lbUserRowLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbUserRowLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbUserRowLegend.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbUserRowLegend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbUserRowLegend.Location = new System.Drawing.Point(544, 369);
            this.lbUserRowLegend.Name = "lbUserRowLegend";
            this.lbUserRowLegend.Padding = new System.Windows.Forms.Padding(5);
            this.lbUserRowLegend.Size = new System.Drawing.Size(153, 26);
            this.lbUserRowLegend.TabIndex = 94;
            this.lbUserRowLegend.Text = "Ligne ajoutée";
            this.lbUserRowLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbQtyLegend
            // 
            this.lbQtyLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbQtyLegend.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lbQtyLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbQtyLegend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbQtyLegend.Location = new System.Drawing.Point(544, 340);
            this.lbQtyLegend.Name = "lbQtyLegend";
            this.lbQtyLegend.Padding = new System.Windows.Forms.Padding(5);
            this.lbQtyLegend.Size = new System.Drawing.Size(153, 25);
            this.lbQtyLegend.TabIndex = 93;
            this.lbQtyLegend.Text = "Quantité modifiée";
            this.lbQtyLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbAdd
            // 
            this.gbAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbAdd.Controls.Add(this.cbName);
            this.gbAdd.Controls.Add(this.btAdd);
            this.gbAdd.Controls.Add(this.udQty);
            this.gbAdd.Controls.Add(this.lbName);
            this.gbAdd.Location = new System.Drawing.Point(5, 327);
            this.gbAdd.Name = "gbAdd";
            this.gbAdd.Size = new System.Drawing.Size(528, 77);
            this.gbAdd.TabIndex = 95;
            this.gbAdd.TabStop = false;
            this.gbAdd.Text = "Nouvel élément";
            // 
            // cbName
            // 
            this.cbName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbName.FormattingEnabled = true;
            this.cbName.Location = new System.Drawing.Point(12, 40);
            this.cbName.Name = "cbName";
            this.cbName.Size = new System.Drawing.Size(379, 21);
            this.cbName.TabIndex = 75;
            this.cbName.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbName_Format);
            this.cbName.TextChanged += new System.EventHandler(this.cbName_TextChanged);
            this.cbName.Enter += new System.EventHandler(this.cbName_Enter);
            this.cbName.Leave += new System.EventHandler(this.cbName_Leave);
            // 
            // btAdd
            // 
            this.btAdd.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btAdd.Location = new System.Drawing.Point(447, 38);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 23);
            this.btAdd.TabIndex = 79;
            this.btAdd.Text = "&Ajouter";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // udQty
            // 
            this.udQty.Location = new System.Drawing.Point(397, 39);
            this.udQty.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udQty.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udQty.Name = "udQty";
            this.udQty.Size = new System.Drawing.Size(44, 20);
            this.udQty.TabIndex = 80;
            this.udQty.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbName.Location = new System.Drawing.Point(9, 23);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(98, 13);
            this.lbName.TabIndex = 76;
            this.lbName.Text = "&Nom et désignation";
            // 
            // lbPartsTotalWeight
            // 
            this.lbPartsTotalWeight.AutoSize = true;
            this.lbPartsTotalWeight.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lbPartsTotalWeight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbPartsTotalWeight.Location = new System.Drawing.Point(551, 324);
            this.lbPartsTotalWeight.Name = "lbPartsTotalWeight";
            this.lbPartsTotalWeight.Size = new System.Drawing.Size(69, 14);
            this.lbPartsTotalWeight.TabIndex = 97;
            this.lbPartsTotalWeight.Text = "totalWeight";
            this.lbPartsTotalWeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbPartsTotalPrice
            // 
            this.lbPartsTotalPrice.AutoSize = true;
            this.lbPartsTotalPrice.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lbPartsTotalPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbPartsTotalPrice.Location = new System.Drawing.Point(648, 324);
            this.lbPartsTotalPrice.Name = "lbPartsTotalPrice";
            this.lbPartsTotalPrice.Size = new System.Drawing.Size(59, 14);
            this.lbPartsTotalPrice.TabIndex = 96;
            this.lbPartsTotalPrice.Text = "totalPrice";
            this.lbPartsTotalPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // EditPartsListForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(714, 443);
            this.Controls.Add(this.lbPartsTotalWeight);
            this.Controls.Add(this.gbAdd);
            this.Controls.Add(this.lbPartsTotalPrice);
            this.Controls.Add(this.lbUserRowLegend);
            this.Controls.Add(this.lbQtyLegend);
            this.Controls.Add(this.dgvParts);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPartsListForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modification de la liste de matériel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPartsListForm_FormClosing);
            this.Load += new System.EventHandler(this.EditPartsListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).EndInit();
            this.ctxPartsList.ResumeLayout(false);
            this.gbAdd.ResumeLayout(false);
            this.gbAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udQty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        public System.Windows.Forms.DataGridView dgvParts;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcWeightTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcTotalPrice;
        private System.Windows.Forms.Label lbUserRowLegend;
        private System.Windows.Forms.Label lbQtyLegend;
        private System.Windows.Forms.GroupBox gbAdd;
        private System.Windows.Forms.ComboBox cbName;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.NumericUpDown udQty;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbPartsTotalWeight;
        private System.Windows.Forms.Label lbPartsTotalPrice;
        private System.Windows.Forms.ContextMenuStrip ctxPartsList;
        private System.Windows.Forms.ToolStripMenuItem miDeletePartsListRow;
        private System.Windows.Forms.ToolStripMenuItem miShowPartsListRow;
        private System.Windows.Forms.ToolStripMenuItem miHidePartsListRow;
        private System.Windows.Forms.ToolStripMenuItem miResetQty;
    }
}
