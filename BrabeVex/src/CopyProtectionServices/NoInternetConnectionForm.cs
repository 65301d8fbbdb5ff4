/*
 * Offline registration dialog, shown when the online request fails. On load it displays the
 * registration URL from settings and this computer's formatted code. The user then gets an
 * authorization code elsewhere and types it in. Each key release rechecks the typed code with
 * CopyProtection.CheckAuthorizationCode and enables the register button only while the check
 * returns Ok. The caller reads AuthCode after an OK result.
 */
namespace BrabeVex.CopyProtectionServices
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Security;
    using System.Security.Cryptography;

    public class NoInternetConnectionForm : Form
    {
        private void NoInternetConnectionForm_Load(object sender, EventArgs e)
        {
            lkPV.Text = Properties.Settings.Default.RegisterUrl;
            ComputerCode cc = new ComputerCode();
            tbComputerCode.Text = cc.FormattedCode;
        }

        private void tbAuthCode_KeyUp(object sender, KeyEventArgs e)
        {
            // The same key is built into a SecureString here, because CheckAuthorizationCode takes
            // it in that form.
            SecureString eraseKey = new SecureString();
            string key = "ERASE_KEY_PLACEHOLDER";
            for (int i = 0; i < key.Length; i++)
            {
                char c = key[i];
                eraseKey.AppendChar(c);
            }

            // The OK-result button is enabled only while the code checks Ok, so an OK close means
            // the text passed the check at the last key release.
            btRegister.Enabled = CopyProtection.CheckAuthorizationCode(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName, tbAuthCode.Text, eraseKey) == CheckAuthorizationCodeResult.Ok;
        }

        /// <summary>
        /// Raw text of the code box; it holds a checked code only when the dialog returned OK.
        /// </summary>
        public string AuthCode
        {
            get
            {
                return tbAuthCode.Text;
            }
        }

        public NoInternetConnectionForm()
        {
            this.InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoInternetConnectionForm));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lkPV = new System.Windows.Forms.LinkLabel();
            this.lbInstructions1 = new System.Windows.Forms.Label();
            this.lbInstructions2 = new System.Windows.Forms.Label();
            this.btRetry = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tbComputerCode = new System.Windows.Forms.TextBox();
            this.lbComputerCode = new System.Windows.Forms.Label();
            this.lbAuthCode = new System.Windows.Forms.Label();
            this.tbAuthCode = new System.Windows.Forms.TextBox();
            this.btRegister = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(121, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 91);
            this.label1.TabIndex = 7;
            this.label1.Text = "BELVOZA VELLAVO \r\nBUREAU D\'ETUDES\r\n" +
    "1 rue de l\'Exemple\r\n00000 VILLE EXEMPLE\r\nFRANCE\r\ncontact@bureau-etudes.example\r\nTé" +
    "l. : +33 100 000 000";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(15, 207);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 41);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // lkPV
            // 
            this.lkPV.AutoSize = true;
            this.lkPV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lkPV.Location = new System.Drawing.Point(12, 55);
            this.lkPV.Name = "lkPV";
            this.lkPV.Size = new System.Drawing.Size(38, 13);
            this.lkPV.TabIndex = 1;
            this.lkPV.TabStop = true;
            this.lkPV.Text = "http://";
            // 
            // lbInstructions1
            // 
            this.lbInstructions1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbInstructions1.Location = new System.Drawing.Point(12, 9);
            this.lbInstructions1.Name = "lbInstructions1";
            this.lbInstructions1.Size = new System.Drawing.Size(414, 46);
            this.lbInstructions1.TabIndex = 0;
            this.lbInstructions1.Text = resources.GetString("lbInstructions1.Text");
            // 
            // lbInstructions2
            // 
            this.lbInstructions2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbInstructions2.Location = new System.Drawing.Point(12, 185);
            this.lbInstructions2.Name = "lbInstructions2";
            this.lbInstructions2.Size = new System.Drawing.Size(349, 13);
            this.lbInstructions2.TabIndex = 6;
            this.lbInstructions2.Text = "Vous pouvez également contacter le bureau d\'études Belvoza Vellavo :";
            // 
            // btRetry
            // 
            this.btRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btRetry.Location = new System.Drawing.Point(268, 308);
            this.btRetry.Name = "btRetry";
            this.btRetry.Size = new System.Drawing.Size(75, 23);
            this.btRetry.TabIndex = 9;
            this.btRetry.Text = "&Réessayer";
            this.btRetry.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(349, 308);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // tbComputerCode
            // 
            this.tbComputerCode.Location = new System.Drawing.Point(15, 92);
            this.tbComputerCode.Name = "tbComputerCode";
            this.tbComputerCode.ReadOnly = true;
            this.tbComputerCode.Size = new System.Drawing.Size(411, 20);
            this.tbComputerCode.TabIndex = 3;
            // 
            // lbComputerCode
            // 
            this.lbComputerCode.AutoSize = true;
            this.lbComputerCode.Location = new System.Drawing.Point(12, 76);
            this.lbComputerCode.Name = "lbComputerCode";
            this.lbComputerCode.Size = new System.Drawing.Size(115, 13);
            this.lbComputerCode.TabIndex = 2;
            this.lbComputerCode.Text = "Code de cet &ordinateur";
            // 
            // lbAuthCode
            // 
            this.lbAuthCode.Location = new System.Drawing.Point(12, 118);
            this.lbAuthCode.Name = "lbAuthCode";
            this.lbAuthCode.Size = new System.Drawing.Size(414, 43);
            this.lbAuthCode.TabIndex = 4;
            this.lbAuthCode.Text = "Une fois que vous aurez saisi vos informations sur le site, un code d\'autorisation" +
    " vous sera envoyé par E-mail. Vous devrez saisir ce code ci-dessous et ensuite c" +
    "liquer sur le bouton Enregistrer.\r\n";
            // 
            // tbAuthCode
            // 
            this.tbAuthCode.Location = new System.Drawing.Point(15, 162);
            this.tbAuthCode.Name = "tbAuthCode";
            this.tbAuthCode.Size = new System.Drawing.Size(411, 20);
            this.tbAuthCode.TabIndex = 5;
            this.tbAuthCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbAuthCode_KeyUp);
            // 
            // btRegister
            // 
            this.btRegister.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btRegister.Enabled = false;
            this.btRegister.Location = new System.Drawing.Point(187, 308);
            this.btRegister.Name = "btRegister";
            this.btRegister.Size = new System.Drawing.Size(75, 23);
            this.btRegister.TabIndex = 8;
            this.btRegister.Text = "&Enregistrer";
            this.btRegister.UseVisualStyleBackColor = true;
            // 
            // NoInternetConnectionForm
            // 
            this.AcceptButton = this.btRetry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(436, 346);
            this.Controls.Add(this.btRegister);
            this.Controls.Add(this.tbAuthCode);
            this.Controls.Add(this.lbAuthCode);
            this.Controls.Add(this.lbComputerCode);
            this.Controls.Add(this.tbComputerCode);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btRetry);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lkPV);
            this.Controls.Add(this.lbInstructions1);
            this.Controls.Add(this.lbInstructions2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoInternetConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enregistrement du logiciel";
            this.Load += new System.EventHandler(this.NoInternetConnectionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private Label label1;
        private PictureBox pictureBox1;
        private LinkLabel lkPV;
        private Label lbInstructions1;
        private Label lbInstructions2;
        private Button btRetry;
        private Button btCancel;
        private TextBox tbComputerCode;
        private Label lbComputerCode;
        private Label lbAuthCode;
        private TextBox tbAuthCode;
        private Button btRegister;
    }
}
