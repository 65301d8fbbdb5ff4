/*
 * Shows the shared address-book DataSet (Program.AddressBook) in a grid, bound through a
 * BindingSource sorted by name. On Load, the mode decides between an editable grid with add and
 * delete buttons and a read-only grid with whole-row selection. All outcomes are settled in
 * FormClosing. Any close other than OK rolls back every edit. OK in Selection mode copies the
 * current row into SelectedAddress. OK in Manage mode commits the edits, writes the DataSet to
 * Program.AddressBookFileName and accepts its changes, and it keeps the form open if the write
 * fails.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace BrabeVex
{
    /// <summary>
    /// The address book (Program.AddressBook). In Manage mode addresses are added, edited and
    /// deleted, and OK saves the file. In Selection mode OK returns the chosen address.
    /// </summary>
    public class AddressBookForm : Form
    {
        public enum Mode
        {
            Manage,
            Selection
        }

        /// <summary>
        /// Fixed at construction; Load, the double-click handler and FormClosing all branch on it.
        /// </summary>
        private readonly Mode mode;
        private System.ComponentModel.IContainer components;
        private BindingSource bsAddresses;
        private DataGridView dgvAddresses;
        private DataGridViewTextBoxColumn dgc_name;
        private DataGridViewTextBoxColumn dgc_street;
        private DataGridViewTextBoxColumn dgc_zip;
        private DataGridViewTextBoxColumn dgc_city;
        private DataGridViewTextBoxColumn dgc_country;
        private DataGridViewTextBoxColumn dgc_phone;
        private DataGridViewTextBoxColumn dgc_fax;
        private DataGridViewTextBoxColumn dgc_mobile;
        private DataGridViewTextBoxColumn dgc_email;
        private Button btAdd;
        private Button btDelete;
        private Button btOk;
        private Button btCancel;

        public AddressBookForm(Mode mode)
        {
            InitializeComponent();
            this.mode = mode;
        }

        /// <summary>
        /// The address chosen in Selection mode, once the dialog has ended with OK.
        /// </summary>
        public Address SelectedAddress { get; private set; }

        private void AddressBookForm_Load(object sender, EventArgs e)
        {
            bsAddresses.DataSource = Program.AddressBook;
            // Selects the Addresses table of the DataSet; the sort on name only orders the view,
            // not the stored rows.
            bsAddresses.DataMember = "Addresses";
            bsAddresses.Sort = "name ASC";
            dgvAddresses.DataSource = bsAddresses;

            bool manage = mode == Mode.Manage;
            Text = manage ? "Carnet d'adresses" : "Choisir une adresse";
            dgvAddresses.ReadOnly = !manage;
            dgvAddresses.AllowUserToDeleteRows = manage;
            dgvAddresses.SelectionMode = manage ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            btAdd.Visible = btDelete.Visible = manage;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so this button is the only way to add a row, which
            // starts empty.
            bsAddresses.AddNew();
            dgvAddresses.Focus();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Current is null when the view is empty, and RemoveCurrent would throw then.
            if (bsAddresses.Current != null)
            {
                bsAddresses.RemoveCurrent();
            }
        }

        private void dgvAddresses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so a header double-click does nothing; setting
            // DialogResult closes the modal form and runs FormClosing as OK does.
            if (mode == Mode.Selection && e.RowIndex >= 0)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void AddressBookForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // Edits not saved are dropped, so the cached address book matches the file.
                bsAddresses.CancelEdit();
                // Undoes every addition, edit and deletion in the DataSet since its last
                // AcceptChanges, including those made through other bound views.
                Program.AddressBook.RejectChanges();
                return;
            }

            if (mode == Mode.Selection)
            {
                if (bsAddresses.Current == null)
                {
                    // Pressing OK with no row selected keeps the dialog open.
                    e.Cancel = true;
                    return;
                }
                SelectedAddress = new Address();
                Program.LoadAddressRow(SelectedAddress, (DsAddresses.AddressesRow)((DataRowView)bsAddresses.Current).Row);
                return;
            }

            // The grid first, then the binding source, push any cell still being edited into its
            // DataRow; otherwise the last edit would be missing from the written file.
            dgvAddresses.EndEdit();
            bsAddresses.EndEdit();
            try
            {
                Program.AddressBook.WriteXml(Program.AddressBookFileName);
                // Accepted only after a successful write, so a later cancel's RejectChanges cannot
                // undo saved rows.
                Program.AddressBook.AcceptChanges();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                Messages.Error(ex.Message, System.Windows.Forms.Application.ProductName);
                // The form stays open with the edits intact, so the user can retry or cancel.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsAddresses = new System.Windows.Forms.BindingSource(this.components);
            this.dgvAddresses = new System.Windows.Forms.DataGridView();
            this.dgc_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_street = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_zip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_city = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_country = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_fax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgc_email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btAdd = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddresses)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAddresses
            // 
            this.dgvAddresses.AllowUserToAddRows = false;
            this.dgvAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAddresses.AutoGenerateColumns = false;
            this.dgvAddresses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddresses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgc_name,
            this.dgc_street,
            this.dgc_zip,
            this.dgc_city,
            this.dgc_country,
            this.dgc_phone,
            this.dgc_fax,
            this.dgc_mobile,
            this.dgc_email});
            this.dgvAddresses.Location = new System.Drawing.Point(12, 12);
            this.dgvAddresses.MultiSelect = false;
            this.dgvAddresses.Name = "dgvAddresses";
            this.dgvAddresses.RowHeadersWidth = 24;
            this.dgvAddresses.Size = new System.Drawing.Size(660, 300);
            this.dgvAddresses.TabIndex = 0;
            this.dgvAddresses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddresses_CellDoubleClick);
            // 
            // dgc_name
            // 
            this.dgc_name.DataPropertyName = "name";
            this.dgc_name.HeaderText = "Nom";
            this.dgc_name.Name = "dgc_name";
            this.dgc_name.Width = 140;
            // 
            // dgc_street
            // 
            this.dgc_street.DataPropertyName = "street";
            this.dgc_street.HeaderText = "Adresse";
            this.dgc_street.Name = "dgc_street";
            this.dgc_street.Width = 160;
            // 
            // dgc_zip
            // 
            this.dgc_zip.DataPropertyName = "zip";
            this.dgc_zip.HeaderText = "Code postal";
            this.dgc_zip.Name = "dgc_zip";
            this.dgc_zip.Width = 70;
            // 
            // dgc_city
            // 
            this.dgc_city.DataPropertyName = "city";
            this.dgc_city.HeaderText = "Ville";
            this.dgc_city.Name = "dgc_city";
            this.dgc_city.Width = 110;
            // 
            // dgc_country
            // 
            this.dgc_country.DataPropertyName = "country";
            this.dgc_country.HeaderText = "Pays";
            this.dgc_country.Name = "dgc_country";
            this.dgc_country.Width = 80;
            // 
            // dgc_phone
            // 
            this.dgc_phone.DataPropertyName = "phone";
            this.dgc_phone.HeaderText = "Téléphone";
            this.dgc_phone.Name = "dgc_phone";
            this.dgc_phone.Width = 90;
            // 
            // dgc_fax
            // 
            this.dgc_fax.DataPropertyName = "fax";
            this.dgc_fax.HeaderText = "Fax";
            this.dgc_fax.Name = "dgc_fax";
            this.dgc_fax.Width = 90;
            // 
            // dgc_mobile
            // 
            this.dgc_mobile.DataPropertyName = "mobile";
            this.dgc_mobile.HeaderText = "Portable";
            this.dgc_mobile.Name = "dgc_mobile";
            this.dgc_mobile.Width = 90;
            // 
            // dgc_email
            // 
            this.dgc_email.DataPropertyName = "email";
            this.dgc_email.HeaderText = "E-mail";
            this.dgc_email.Name = "dgc_email";
            this.dgc_email.Width = 140;
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAdd.Location = new System.Drawing.Point(12, 324);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 23);
            this.btAdd.TabIndex = 1;
            this.btAdd.Text = "&Nouvelle";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelete.Location = new System.Drawing.Point(93, 324);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 2;
            this.btDelete.Text = "&Supprimer";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(516, 324);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(597, 324);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // AddressBookForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(684, 359);
            this.Controls.Add(this.dgvAddresses);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 240);
            this.Name = "AddressBookForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Carnet d'adresses";
            this.Load += new System.EventHandler(this.AddressBookForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddressBookForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.bsAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddresses)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
