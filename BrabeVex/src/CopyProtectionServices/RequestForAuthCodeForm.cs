/*
 * Dialog shown when the program needs an authorization code. The user either fills in name, e-mail
 * and optional organization and sends a request through SoftwareRegistration, or opens
 * AuthCodeForm to type a code already received. On load it shows this computer's code for offline
 * use and turns the URL placeholder in linkLabel1 into a clickable link. AuthCodeOk becomes true
 * only through AuthCodeForm, so callers read it once this form has closed.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Formulaire de saisie des coordonnées de l'utilisateur pour la demande d'un code d'autorisation.
  /// </summary>
  public class RequestForAuthCodeForm : Form {

    /// <summary>
    /// Le code d'autorisation a-t-il été obtenu ?
    /// </summary>
    public bool AuthCodeOk { get; private set; }

    /// <summary>
    /// Texte du message.
    /// </summary>
    public string Message {
      // Reads and writes lbMessage directly, so a caller can replace the designer's default prompt
      // after construction and before showing the form.
      get {
        return lbMessage.Text;
      }
      set {
        lbMessage.Text = value;
      }
    }

    /// <summary>
    /// Constructeur.
    /// </summary>
    public RequestForAuthCodeForm() {
      // Creates every control and wires the Click, LinkClicked and Load handlers; the Message
      // property and all handlers depend on it having run.
      InitializeComponent();
    }

    /// <summary>
    /// Clic sur le bouton Saisir le code d'autorisation.
    /// </summary>
    private void btAuthCode_Click(object sender, EventArgs e) {
      // The using block disposes AuthCodeForm once its modal dialog returns; passing this as owner
      // keeps it centered over and above this form.
      using (var dlg = new AuthCodeForm()) {
        var result = dlg.ShowDialog(this);
        // Cancel leaves this form open with AuthCodeOk false; any other result counts as a code
        // entered.
        if (DialogResult.Cancel == result)
          return;

        // Set before Close so the value is already true when the caller inspects it after this
        // form closes.
        AuthCodeOk = true;
        Close();
      }
    }

    /// <summary>
    /// Copie le code ordinateur dans le presse-papiers.
    /// </summary>
    private void btCopy_Click(object sender, EventArgs e) {
      Clipboard.SetText(tbComputerCode.Text);
    }

    /// <summary>
    /// Enregistre la demande d'un code d'autorisation.
    /// </summary>
    private void btRegister_Click(object sender, EventArgs e) {
      // Whitespace-only input passes this check.
      if (String.IsNullOrEmpty(tbPerson.Text)) {
        // Checks run in order (name, then empty e-mail, then e-mail format), and the first failure
        // stops the request.
        MessageBox.Show(BrabeVexStrings.InputYourName, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        tbPerson.Focus();
        return;
      }

      if (String.IsNullOrEmpty(tbEmail.Text)) {
        MessageBox.Show(BrabeVexStrings.InputYourEMail, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        tbEmail.SelectAll();
        return;
      }

      // Runs only on non-empty text; the entered address is inserted into the error message
      // through its format placeholder.
      if (!BrabeVex.Validate.IsEmail(tbEmail.Text)) {
        MessageBox.Show(String.Format(BrabeVexStrings.InvalidEMailAddress, tbEmail.Text), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        tbEmail.SelectAll();
        return;
      }

      // Remember the previous state so the finally block restores it rather than forcing false.
      var waitCursor = UseWaitCursor;
      // sender is the clicked button, and it is disabled so a second click cannot start another
      // send while this one blocks the UI thread.
      UseWaitCursor = true;
      ((Control)sender).Enabled = false;
      // Lets the wait cursor and the disabled button repaint before the blocking send.
      System.Windows.Forms.Application.DoEvents();
      try {
        // Runs synchronously on the UI thread; the organization box is optional and is passed as
        // typed, possibly empty.
        var message = SoftwareRegistration.SendAuthCodeRequest(tbPerson.Text, tbEmail.Text, tbOrganization.Text);
        // Only the exact reply "OK" counts as success; any other text is shown to the user as the
        // error.
        if ("OK" == message) {
          Messages.Info(String.Format(BrabeVexStrings.RequestSent, tbEmail.Text));
        }
        else {
          Messages.Error(message, System.Windows.Forms.Application.ProductName);
        }
      }
      catch(Exception x) {
        Trace.WriteLine(x);
        // The exception goes to the trace with its stack, while the user sees only its Message
        // after a fixed French prefix.
        Messages.Error("L'envoi de la demande a échoué avec le message suivant.\n\n" + x.Message, System.Windows.Forms.Application.ProductName);
      }
      finally {
        ((Control)sender).Enabled = true;
        UseWaitCursor = waitCursor;
        // Reassigning the position makes Windows refresh the cursor, so the wait cursor goes away
        // without the mouse having to move.
        Cursor.Position = Cursor.Position;
      }
      // Reached after success, a server error or an exception; only the validation failures above
      // return early.
      Close();
    }

    /// <summary>
    /// Only linkLabel1 is wired to this handler; linkLabel0 has an empty link area and no handler.
    /// </summary>
    private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      try {
        // LinkData is the URL attached in the Load handler; failures are only traced.
        Process.Start(e.Link.LinkData.ToString());
      }
      catch (Exception ex) {
        Trace.WriteLine(ex);
      }
    }

    private void RequestForAuthCodeForm_Load(object sender, EventArgs e) {
      // The code is computed at each load and shown in a read-only box that btCopy copies to the
      // clipboard.
      var code = new ComputerCode();
      tbComputerCode.Text = code.FormattedCode;

      // The placeholder position must be read before String.Format replaces it; the link then
      // spans the inserted URL from that offset.
      int start = linkLabel1.Text.IndexOf("{0}", StringComparison.Ordinal);
      var url = Properties.Settings.Default.RegisterUrl;
      linkLabel1.Text = String.Format(linkLabel1.Text, url);
      // Example: if "{0}" starts at offset 10 and the URL is 25 characters long, the link covers
      // characters 10 to 34 of the formatted text.
      linkLabel1.Links.Add(start, url.Length, url);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // InitializeComponent never assigns components, so this check stops disposal from touching a
      // null container.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestForAuthCodeForm));
      this.pnBorder = new System.Windows.Forms.Panel();
      this.tbEmail = new System.Windows.Forms.TextBox();
      this.lbEmail = new System.Windows.Forms.Label();
      this.tbPerson = new System.Windows.Forms.TextBox();
      this.lbUserName = new System.Windows.Forms.Label();
      this.lbMessage = new System.Windows.Forms.Label();
      this.pnTop = new System.Windows.Forms.Panel();
      this.lbMandatoryFields = new System.Windows.Forms.Label();
      this.btRegister = new System.Windows.Forms.Button();
      this.tbOrganization = new System.Windows.Forms.TextBox();
      this.lbOrganization = new System.Windows.Forms.Label();
      this.linkLabel0 = new System.Windows.Forms.LinkLabel();
      this.btAuthCode = new System.Windows.Forms.Button();
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.tbComputerCode = new System.Windows.Forms.TextBox();
      this.btCopy = new System.Windows.Forms.Button();
      this.pnTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnBorder
      // 
      this.pnBorder.BackColor = System.Drawing.Color.Black;
      this.pnBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnBorder.Location = new System.Drawing.Point(0, 46);
      this.pnBorder.Name = "pnBorder";
      this.pnBorder.Size = new System.Drawing.Size(350, 1);
      this.pnBorder.TabIndex = 1;
      // 
      // tbEmail
      // 
      this.tbEmail.Location = new System.Drawing.Point(12, 115);
      this.tbEmail.Name = "tbEmail";
      this.tbEmail.Size = new System.Drawing.Size(323, 20);
      this.tbEmail.TabIndex = 5;
      // 
      // lbEmail
      // 
      this.lbEmail.AutoSize = true;
      this.lbEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lbEmail.Location = new System.Drawing.Point(9, 99);
      this.lbEmail.Name = "lbEmail";
      this.lbEmail.Size = new System.Drawing.Size(110, 13);
      this.lbEmail.TabIndex = 4;
      this.lbEmail.Text = "Votre &adresse E-mail *";
      // 
      // tbPerson
      // 
      this.tbPerson.Location = new System.Drawing.Point(12, 73);
      this.tbPerson.Name = "tbPerson";
      this.tbPerson.Size = new System.Drawing.Size(323, 20);
      this.tbPerson.TabIndex = 3;
      // 
      // lbUserName
      // 
      this.lbUserName.AutoSize = true;
      this.lbUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lbUserName.Location = new System.Drawing.Point(9, 57);
      this.lbUserName.Name = "lbUserName";
      this.lbUserName.Size = new System.Drawing.Size(62, 13);
      this.lbUserName.TabIndex = 2;
      this.lbUserName.Text = "&Votre nom *";
      // 
      // lbMessage
      // 
      this.lbMessage.BackColor = System.Drawing.Color.White;
      this.lbMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lbMessage.Location = new System.Drawing.Point(9, 9);
      this.lbMessage.Name = "lbMessage";
      this.lbMessage.Size = new System.Drawing.Size(326, 34);
      this.lbMessage.TabIndex = 0;
      this.lbMessage.Text = "Vous devez obtenir un code d\'autorisation avant de pouvoir utiliser Vellavo Visio" +
          "n.";
      // 
      // pnTop
      // 
      this.pnTop.BackColor = System.Drawing.Color.White;
      this.pnTop.Controls.Add(this.lbMessage);
      this.pnTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnTop.Location = new System.Drawing.Point(0, 0);
      this.pnTop.Name = "pnTop";
      this.pnTop.Size = new System.Drawing.Size(350, 46);
      this.pnTop.TabIndex = 0;
      // 
      // lbMandatoryFields
      // 
      this.lbMandatoryFields.AutoSize = true;
      this.lbMandatoryFields.ForeColor = System.Drawing.SystemColors.GrayText;
      this.lbMandatoryFields.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lbMandatoryFields.Location = new System.Drawing.Point(9, 182);
      this.lbMandatoryFields.Name = "lbMandatoryFields";
      this.lbMandatoryFields.Size = new System.Drawing.Size(107, 13);
      this.lbMandatoryFields.TabIndex = 8;
      this.lbMandatoryFields.Text = "* champs obligatoires";
      // 
      // btRegister
      // 
      this.btRegister.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btRegister.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btRegister.Location = new System.Drawing.Point(190, 357);
      this.btRegister.Name = "btRegister";
      this.btRegister.Size = new System.Drawing.Size(145, 23);
      this.btRegister.TabIndex = 14;
      this.btRegister.Text = "&Envoyer la demande";
      this.btRegister.Click += new System.EventHandler(this.btRegister_Click);
      // 
      // tbOrganization
      // 
      this.tbOrganization.Location = new System.Drawing.Point(12, 157);
      this.tbOrganization.Name = "tbOrganization";
      this.tbOrganization.Size = new System.Drawing.Size(323, 20);
      this.tbOrganization.TabIndex = 7;
      // 
      // lbOrganization
      // 
      this.lbOrganization.AutoSize = true;
      this.lbOrganization.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lbOrganization.Location = new System.Drawing.Point(9, 141);
      this.lbOrganization.Name = "lbOrganization";
      this.lbOrganization.Size = new System.Drawing.Size(92, 13);
      this.lbOrganization.TabIndex = 6;
      this.lbOrganization.Text = "Votre &organisation";
      // 
      // linkLabel0
      // 
      this.linkLabel0.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
      this.linkLabel0.Location = new System.Drawing.Point(9, 206);
      this.linkLabel0.Name = "linkLabel0";
      this.linkLabel0.Size = new System.Drawing.Size(322, 26);
      this.linkLabel0.TabIndex = 9;
      this.linkLabel0.Text = "Si votre ordinateur n\'est pas connecté à Internet, notez le code ordinateur suiva" +
          "nt :";
      // 
      // btAuthCode
      // 
      this.btAuthCode.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btAuthCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btAuthCode.Location = new System.Drawing.Point(27, 357);
      this.btAuthCode.Name = "btAuthCode";
      this.btAuthCode.Size = new System.Drawing.Size(157, 23);
      this.btAuthCode.TabIndex = 13;
      this.btAuthCode.Text = "&Saisir le code d\'autorisation...";
      this.btAuthCode.Click += new System.EventHandler(this.btAuthCode_Click);
      // 
      // linkLabel1
      // 
      this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
      this.linkLabel1.Location = new System.Drawing.Point(9, 259);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new System.Drawing.Size(322, 95);
      this.linkLabel1.TabIndex = 12;
      this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
      this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
      // 
      // tbComputerCode
      // 
      this.tbComputerCode.Location = new System.Drawing.Point(12, 235);
      this.tbComputerCode.Name = "tbComputerCode";
      this.tbComputerCode.ReadOnly = true;
      this.tbComputerCode.Size = new System.Drawing.Size(242, 20);
      this.tbComputerCode.TabIndex = 10;
      // 
      // btCopy
      // 
      this.btCopy.Location = new System.Drawing.Point(260, 234);
      this.btCopy.Name = "btCopy";
      this.btCopy.Size = new System.Drawing.Size(75, 23);
      this.btCopy.TabIndex = 11;
      this.btCopy.Text = "&Copier";
      this.btCopy.UseVisualStyleBackColor = true;
      this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
      // 
      // RequestForAuthCodeForm
      // 
      this.AcceptButton = this.btRegister;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(350, 392);
      this.Controls.Add(this.btCopy);
      this.Controls.Add(this.tbComputerCode);
      this.Controls.Add(this.linkLabel1);
      this.Controls.Add(this.btAuthCode);
      this.Controls.Add(this.linkLabel0);
      this.Controls.Add(this.lbOrganization);
      this.Controls.Add(this.tbOrganization);
      this.Controls.Add(this.btRegister);
      this.Controls.Add(this.tbPerson);
      this.Controls.Add(this.lbUserName);
      this.Controls.Add(this.lbEmail);
      this.Controls.Add(this.tbEmail);
      this.Controls.Add(this.lbMandatoryFields);
      this.Controls.Add(this.pnBorder);
      this.Controls.Add(this.pnTop);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "RequestForAuthCodeForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Demande de code d\'autorisation";
      this.Load += new System.EventHandler(this.RequestForAuthCodeForm_Load);
      this.pnTop.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private IContainer components;
    private Panel pnBorder;
    private TextBox tbEmail;
    private Label lbEmail;
    private TextBox tbPerson;
    private Label lbUserName;
    private Label lbMessage;
    private Panel pnTop;
    private Label lbMandatoryFields;
    /// <summary>
    /// Also the form's AcceptButton, so pressing Enter in any text box runs the same validation and
    /// send.
    /// </summary>
    private Button btRegister;
    private TextBox tbOrganization;
    private Label lbOrganization;
    private LinkLabel linkLabel0;
    private Button btAuthCode;
    private LinkLabel linkLabel1;
    private TextBox tbComputerCode;
    private Button btCopy;
  }
}
