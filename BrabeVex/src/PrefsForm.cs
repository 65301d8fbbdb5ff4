/*
 * Copies the stored preferences from Settings.Default into the controls on load and writes them
 * back and saves them on closing, unless the dialog was cancelled or the port is rejected.
 * ValidatePort is shared by the closing handler and the connection test button, and both treat -1
 * as failure. The default-email-client checkbox switches every other control in the email group on
 * or off. Saving also pushes the texture flag to the open model view and sets Program.SmtpClient
 * to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Welrotix.Lib40;
using BrabeVex.Properties;
using View = BrabeVex.GraphicsSystem.Control.View;
using BrabeVex.GraphicsSystem.Control;

namespace BrabeVex
{
    /// <summary>
    /// User interface for editing preferences
    /// </summary>
    public partial class PrefsForm : Form
    {
        public PrefsForm()
        {
            InitializeComponent();
        }

        private void PrefsForm_Load(object sender, EventArgs e)
        {
            this.chShowWizardAtStartup.Checked = Settings.Default.ShowStartupWizard;

            this.chShowTextures.Checked = Settings.Default.ShowTextures;
            this.chHardwareVertexProcessing.Checked = Settings.Default.HardwareVertexProcessing;

            // The estimate group is hidden and the form is shortened by its height (358), so no
            // empty gap is left above the email group.
            this.gbEstimate.Visible = false;
            this.Height = this.Size.Height - this.gbEstimate.Height;

            this.chUseDefaultEmailClient.Checked = Settings.Default.UseDefaultEmailClient;
            // Setting Checked raises CheckedChanged only when the value changes. Calling the
            // handler directly applies the enabled state even when the stored value matches the
            // designer default of checked, which is what enables btTest.
            this.chUseDefaultEmailClient_CheckedChanged(null, null);
            this.tbEmail.Text = Settings.Default.Email;
            tbSmtp.Text = Settings.Default.SmtpServer;
            tbPort.Text = Settings.Default.SmtpPort.ToString();
            chSsl.Checked = Settings.Default.SmtpSsl;
            tbUserName.Text = Settings.Default.SmtpUser;
            tbPassword.Text = Settings.Default.SmtpPassword;
        }

        private void PrefsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled dialog closes without validating or saving anything.
            if (this.DialogResult == DialogResult.Cancel) return;

            int port = ValidatePort();
            if (port == -1)
            {
                // Cancelling the close keeps the dialog open so the port can be corrected. Nothing
                // has been saved at this point.
                e.Cancel = true;
                return;
            }

            Settings.Default.ShowStartupWizard = this.chShowWizardAtStartup.Checked;

            Settings.Default.ShowTextures = this.chShowTextures.Checked;
            Settings.Default.HardwareVertexProcessing = this.chHardwareVertexProcessing.Checked;

            var mainForm = Program.MainForm;
            // The live view is only updated when the model view and its display list exist. The
            // tab is looked up first, so no model window is created here.
            if (mainForm.FindView(ViewType.Model3d) != null && mainForm.ModelWindow.view.DisplayList != null)
            {
                GraphicsSystem.Control.View view = mainForm.ModelWindow.view;
                view.DisplayList.ShowTextures = this.chShowTextures.Checked;
                view.Invalidate();
            }

            Settings.Default.UseDefaultEmailClient = this.chUseDefaultEmailClient.Checked;
            Settings.Default.Email = this.tbEmail.Text;
            Settings.Default.SmtpServer = tbSmtp.Text;
            Settings.Default.SmtpPort = port;
            Settings.Default.SmtpSsl = chSsl.Checked;
            Settings.Default.SmtpUser = tbUserName.Text;
            Settings.Default.SmtpPassword = tbPassword.Text;
            Settings.Default.Save();

            // Drops any client held from the previous SMTP settings.
            Program.SmtpClient = null;
        }

        /// <summary>
        /// Utiliser connection directe au lieu du client de messagerie par défaut
        /// </summary>
        public bool UseDirectSend
        {
            get { return !chUseDefaultEmailClient.Checked; }
            set
            {
                // Setting Checked also runs the handler that updates the email controls. The value
                // is saved at once, whether or not the dialog is later accepted.
                chUseDefaultEmailClient.Checked = !value;
                Settings.Default.UseDefaultEmailClient = !value;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Returns -1 after showing an error unless the text parses as an integer from 1 to 65535.
        /// </summary>
        private int ValidatePort()
        {
            int port;
            // For example, "587" returns 587, while "0", "70000" or "abc" each show the error and
            // return -1.
            if (!int.TryParse(tbPort.Text, out port) || port <= 0 || port > 65535)
            {
                MessageBox.Show(BrabeVexStrings.InvalidPortNumber,
                                BrabeVexStrings.InvalidPortNumberTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbPort.Focus();
                return -1;
            }
            return port;
        }

        private void btTest_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            ((Button)sender).Enabled = false;
            // DoEvents lets the disabled button and wait cursor show before the blocking test
            // runs.
            System.Windows.Forms.Application.DoEvents();
            try
            {
                int port = ValidatePort();
                // Returning here still runs the finally block, which enables the button again.
                if (port == -1) return;

                string message;
                bool okay = SmtpDirect.Test(tbSmtp.Text, port, out message);

                // On failure, the text returned by SmtpDirect.Test is shown instead of the success
                // string.
                MessageBox.Show(okay ? BrabeVexStrings.SmtpConnectionTestSuccess : message,
                                BrabeVexStrings.SmtpConnectionTestTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk); // not an error
            }
            finally
            {
                ((Button)sender).Enabled = true;
                UseWaitCursor = false;
            }
        }

        private void chUseDefaultEmailClient_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in gbEmail.Controls)
            {
                // The checkbox itself is skipped so it always stays usable for switching back.
                if (control != chUseDefaultEmailClient)
                    control.Enabled = !chUseDefaultEmailClient.Checked;
            }
        }
    }
}
