/*
 * Collects a user's name, e-mail and optional organization and registers the product online. On a
 * register click the input is checked, SoftwareRegistration.SendAuthCodeRequest sends it, and the
 * returned authorization code goes through CopyProtection.CheckAuthorizationCode before
 * BrabeVex.Application.SaveAuthCode stores it. If the web request throws a WebException, a
 * NoInternetConnectionForm lets the user type in a code obtained another way. The caller reads
 * RegistrationOk once the form has closed to learn whether a code was saved.
 */
namespace BrabeVex.CopyProtectionServices
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Net;
    using System.Security;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using BrabeVex;
    using BrabeVex.Properties;

    public class DirectRegistrationForm : Form
    {
        /// <summary>
        /// Becomes true only after a checked online code or an offline-entered code has been saved;
        /// it stays false on cancel or error.
        /// </summary>
        private bool registrationOk = false;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectRegistrationForm));
			this.btRegister = new System.Windows.Forms.Button();
			this.lbMessage = new System.Windows.Forms.Label();
			this.lbUserName = new System.Windows.Forms.Label();
			this.tbPerson = new System.Windows.Forms.TextBox();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.lbEmail = new System.Windows.Forms.Label();
			this.tbOrganization = new System.Windows.Forms.TextBox();
			this.lbOrganization = new System.Windows.Forms.Label();
			this.lbMandatoryFields = new System.Windows.Forms.Label();
			this.pnTop = new System.Windows.Forms.Panel();
			this.pnBorder = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// btRegister
			// 
			this.btRegister.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btRegister, "btRegister");
			this.btRegister.Name = "btRegister";
			this.btRegister.Click += new System.EventHandler(this.btRegister_Click);
			// 
			// lbMessage
			// 
			this.lbMessage.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lbMessage, "lbMessage");
			this.lbMessage.Name = "lbMessage";
			// 
			// lbUserName
			// 
			resources.ApplyResources(this.lbUserName, "lbUserName");
			this.lbUserName.Name = "lbUserName";
			// 
			// tbPerson
			// 
			resources.ApplyResources(this.tbPerson, "tbPerson");
			this.tbPerson.Name = "tbPerson";
			// 
			// tbEmail
			// 
			resources.ApplyResources(this.tbEmail, "tbEmail");
			this.tbEmail.Name = "tbEmail";
			// 
			// lbEmail
			// 
			resources.ApplyResources(this.lbEmail, "lbEmail");
			this.lbEmail.Name = "lbEmail";
			// 
			// tbOrganization
			// 
			resources.ApplyResources(this.tbOrganization, "tbOrganization");
			this.tbOrganization.Name = "tbOrganization";
			// 
			// lbOrganization
			// 
			resources.ApplyResources(this.lbOrganization, "lbOrganization");
			this.lbOrganization.Name = "lbOrganization";
			// 
			// lbMandatoryFields
			// 
			resources.ApplyResources(this.lbMandatoryFields, "lbMandatoryFields");
			this.lbMandatoryFields.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lbMandatoryFields.Name = "lbMandatoryFields";
			// 
			// pnTop
			// 
			this.pnTop.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.pnTop, "pnTop");
			this.pnTop.Name = "pnTop";
			// 
			// pnBorder
			// 
			this.pnBorder.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.pnBorder, "pnBorder");
			this.pnBorder.Name = "pnBorder";
			// 
			// DirectRegistrationForm
			// 
			this.AcceptButton = this.btRegister;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnBorder);
			this.Controls.Add(this.lbMandatoryFields);
			this.Controls.Add(this.tbOrganization);
			this.Controls.Add(this.lbOrganization);
			this.Controls.Add(this.tbEmail);
			this.Controls.Add(this.lbEmail);
			this.Controls.Add(this.tbPerson);
			this.Controls.Add(this.lbUserName);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.btRegister);
			this.Controls.Add(this.pnTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DirectRegistrationForm";
			this.Activated += new System.EventHandler(this.RegisterForm_Activated);
			this.Load += new System.EventHandler(this.RegisterForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btRegister;
		private System.Windows.Forms.Label lbOrganization;
		private System.Windows.Forms.Label lbEmail;
		private System.Windows.Forms.Label lbMandatoryFields;
		private System.Windows.Forms.Label lbMessage;
		private System.Windows.Forms.Label lbUserName;
		private System.Windows.Forms.Panel pnBorder;
		private System.Windows.Forms.Panel pnTop;
		private System.Windows.Forms.TextBox tbOrganization;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.TextBox tbPerson;

        public bool RegistrationOk
        {
            get { return registrationOk; }
        }

        /// <summary>
        /// Lets the caller set the text of the white message label at the top of the form.
        /// </summary>
        public string Message
        {
            get
            {
                return lbMessage.Text;
            }
            set
            {
                lbMessage.Text = value;
            }
        }

        public DirectRegistrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each activation, including a return from a message box, puts focus back in the name box.
        /// </summary>
        private void RegisterForm_Activated(object sender, EventArgs e)
        {
            tbPerson.Focus();
        }

        private void btRegister_Click(object sender, EventArgs e)
        {
            // Checks run in order (name present, e-mail present, e-mail format); the first failure
            // shows a message and returns without contacting the server.
            if (String.IsNullOrEmpty(tbPerson.Text))
            {
                MessageBox.Show(BrabeVexStrings.InputYourName, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbPerson.Focus();
                return;
            }

            if (String.IsNullOrEmpty(tbEmail.Text))
            {
                MessageBox.Show(BrabeVexStrings.InputYourEMail, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbEmail.SelectAll();
                return;

            }

            if (!BrabeVex.Validate.IsEmail(tbEmail.Text))
            {
                MessageBox.Show(string.Format(BrabeVexStrings.InvalidEMailAddress, tbEmail.Text), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbEmail.SelectAll();
                return;
            }

            // The wait cursor and the disabled button block a second click during the request, and
            // DoEvents lets them repaint before the blocking network call.
            bool oldWaitCursor = UseWaitCursor;
            UseWaitCursor = true;
            ((Button)sender).Enabled = false;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                new CopyProtection();

                // The name, e-mail and organization text are sent as typed; an empty organization
                // is not rejected above.
                string authorizationCode = SoftwareRegistration.SendAuthCodeRequest(tbPerson.Text, tbEmail.Text, tbOrganization.Text);

                // The key is copied character by character into a SecureString because
                // CheckAuthorizationCode takes it in that form.
                SecureString eraseKey = new SecureString();
                string key = "ERASE_KEY_PLACEHOLDER";
                for (int i = 0; i < key.Length; i++)
                {
                    char c = key[i];
                    eraseKey.AppendChar(c);
                }

                // Only an Ok result saves the code and closes the form; any other result shows an
                // error and leaves the form open for another attempt.
                if (CopyProtection.CheckAuthorizationCode(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName, authorizationCode, eraseKey) == CheckAuthorizationCodeResult.Ok)
                {
                    BrabeVex.Application.SaveAuthCode(authorizationCode);
                    Close();
                    registrationOk = true;
                }
                else
                {
                    Messages.Error("L'enregistrement du logiciel a échoué.\nLe code retourné par le serveur n'est pas correct.\nVeuillez réessayer ultérieurement.", System.Windows.Forms.Application.ProductName);
                    registrationOk = false;
                }
            }
            catch (WebException ex)
            {
                Trace.WriteLine(ex);

                // OK saves the code typed in the offline dialog, which that dialog has already
                // checked, then closes. Cancel closes without registering. Retry leaves this form
                // open so the user can click again.
                using (NoInternetConnectionForm noInternetForm = new NoInternetConnectionForm())
                {
                    switch (noInternetForm.ShowDialog())
                    {
                        case DialogResult.OK:
                            BrabeVex.Application.SaveAuthCode(noInternetForm.AuthCode);
                            registrationOk = true;
                            Close();
                            break;
                        case DialogResult.Cancel:
                            Close();
                            break;
                        case DialogResult.Retry:
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any other failure is traced and its message shown; registrationOk keeps its
                // previous value.
                Trace.WriteLine(ex);
                Messages.Error(ex.Message, System.Windows.Forms.Application.ProductName);
            }
            finally
            {
                ((Button)sender).Enabled = true;
                // This restore step runs on every path, so the button and cursor come back even
                // after an exception.
                UseWaitCursor = oldWaitCursor;
                // Assigning the position to itself makes the cursor shape refresh now that the
                // wait cursor is off.
                Cursor.Position = Cursor.Position;
            }

        }

        private void RegisterForm_Load(object sender, EventArgs e)
        {
            // Prefixes the resource title with the product name and " - ".
            Text = System.Windows.Forms.Application.ProductName + " - " + Text;
        }
    }
}
