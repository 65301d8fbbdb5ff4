using System.Windows.Forms;
using System.Drawing;

namespace Welrotix.Wizard
{
    partial class Wizard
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlButtons = new Panel();
            this.btTerminate = new Button();
            this.btCancel = new Button();
            this.btNext = new Button();
            this.btBack = new Button();
            this.pnlButtonBright3d = new Panel();
            this.pnlButtonDark3d = new Panel();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btTerminate);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btNext);
            this.pnlButtons.Controls.Add(this.btBack);
            this.pnlButtons.Controls.Add(this.pnlButtonBright3d);
            this.pnlButtons.Controls.Add(this.pnlButtonDark3d);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 288);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(481, 48);
            this.pnlButtons.TabIndex = 1;
            // 
            // btTerminate
            // 
            this.btTerminate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btTerminate.DialogResult = DialogResult.OK;
            this.btTerminate.Location = new Point(317, 12);
            this.btTerminate.Name = "btTerminate";
            this.btTerminate.Size = new Size(75, 23);
            this.btTerminate.TabIndex = 6;
            this.btTerminate.Text = "&Terminer";
            this.btTerminate.UseVisualStyleBackColor = true;
            this.btTerminate.Click += new System.EventHandler(this.btTerminate_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(393, 12);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btNext
            // 
            this.btNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btNext.Location = new Point(227, 12);
            this.btNext.Name = "btNext";
            this.btNext.Size = new Size(75, 23);
            this.btNext.TabIndex = 4;
            this.btNext.Text = "&Suivant >";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btBack
            // 
            this.btBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btBack.Location = new Point(151, 12);
            this.btBack.Name = "btBack";
            this.btBack.Size = new Size(75, 23);
            this.btBack.TabIndex = 3;
            this.btBack.Text = "< &Précédent";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // pnlButtonBright3d
            // 
            this.pnlButtonBright3d.Dock = DockStyle.Top;
            this.pnlButtonBright3d.Location = new Point(0, 1);
            this.pnlButtonBright3d.Name = "pnlButtonBright3d";
            this.pnlButtonBright3d.Size = new Size(481, 1);
            this.pnlButtonBright3d.TabIndex = 1;
            // 
            // pnlButtonDark3d
            // 
            this.pnlButtonDark3d.BackColor = SystemColors.ControlDark;
            this.pnlButtonDark3d.Dock = DockStyle.Top;
            this.pnlButtonDark3d.Location = new Point(0, 0);
            this.pnlButtonDark3d.Name = "pnlButtonDark3d";
            this.pnlButtonDark3d.Size = new Size(481, 1);
            this.pnlButtonDark3d.TabIndex = 2;
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtons);
            this.Name = "WizardControl";
            this.Size = new Size(481, 336);
            this.Load += new System.EventHandler(this.WizardControl_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected internal Panel pnlButtons;
        public Button btTerminate;
        private Button btCancel;
        protected internal Button btNext;
        protected internal Button btBack;
        private Panel pnlButtonBright3d;
        private Panel pnlButtonDark3d;
    }
}
