/*
 * Modal grid of check messages, each with a tick box. OK and Cancel set DialogResult.
 */
using System.Windows.Forms;

namespace BrabeVex
{
    /// <summary>
    /// Lists the checks the scaffolding fails, each with a tick box. The caller fills the grid and
    /// places what is missing for the ticked rows when the dialog ends with OK.
    /// </summary>
    public class ScaffoldingCheckForm : Form
    {
        /// <summary>
        /// Public so that the caller fills the rows and reads the ticks: message in column 0, tick
        /// in column 1.
        /// </summary>
        public DataGridView dataGridView;
        private DataGridViewTextBoxColumn dgcMessage;
        private DataGridViewCheckBoxColumn dgcFix;
        private Label lbInfo;
        private Button btOk;
        private Button btCancel;

        public ScaffoldingCheckForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.dgcMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcFix = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lbInfo = new System.Windows.Forms.Label();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcMessage,
            this.dgcFix});
            this.dataGridView.Location = new System.Drawing.Point(12, 38);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(460, 160);
            this.dataGridView.TabIndex = 1;
            // 
            // dgcMessage
            // 
            this.dgcMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgcMessage.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgcMessage.HeaderText = "Vérification";
            this.dgcMessage.Name = "dgcMessage";
            this.dgcMessage.ReadOnly = true;
            // 
            // dgcFix
            // 
            this.dgcFix.HeaderText = "Corriger";
            this.dgcFix.Name = "dgcFix";
            this.dgcFix.Width = 70;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Location = new System.Drawing.Point(12, 12);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = "Cochez les éléments à ajouter automatiquement à l\'échafaudage.";
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(316, 210);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 2;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(397, 210);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // ScaffoldingCheckForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(484, 245);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 200);
            this.Name = "ScaffoldingCheckForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vérification de l\'échafaudage";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
