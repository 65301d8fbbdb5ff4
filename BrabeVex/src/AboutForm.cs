using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrabeVex
{
    /// <summary>
    /// Boîte « À propos » : produit, version, société et copyright, lus dans l'assembly.
    /// </summary>
    public class AboutForm : Form
    {
        private PictureBox pbLogo;
        private Label lbProduct;
        private Label lbVersion;
        private Label lbCompany;
        private Label lbCopyright;
        private Button btOk;

        public AboutForm()
        {
            InitializeComponent();

            Assembly assembly = typeof(AboutForm).Assembly;
            var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            // The title and labels are set after InitializeComponent, because the controls exist
            // only from that call on.
            Text = "À propos de " + System.Windows.Forms.Application.ProductName;
            lbProduct.Text = System.Windows.Forms.Application.ProductName;
            lbVersion.Text = "Version " + Program.Version;
            lbCompany.Text = System.Windows.Forms.Application.CompanyName;
            lbCopyright.Text = copyright != null ? copyright.Copyright : "";
        }

        private void InitializeComponent()
        {
            pbLogo = new PictureBox
            {
                Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100,
                Location = new Point(16, 16),
                Size = new Size(100, 100),
                SizeMode = PictureBoxSizeMode.Zoom
            };
            lbProduct = new Label
            {
                AutoSize = true,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                Location = new Point(132, 16)
            };
            lbVersion = new Label { AutoSize = true, Location = new Point(134, 48) };
            lbCompany = new Label { AutoSize = true, Location = new Point(134, 72) };
            lbCopyright = new Label { AutoSize = true, Location = new Point(134, 96) };
            btOk = new Button
            {
                DialogResult = DialogResult.OK,
                Location = new Point(277, 132),
                Size = new Size(75, 23),
                Text = "OK"
            };

            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btOk;
            ClientSize = new Size(368, 170);
            Controls.AddRange(new Control[] { pbLogo, lbProduct, lbVersion, lbCompany, lbCopyright, btOk });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
