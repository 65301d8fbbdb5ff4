/*
 * Dialog that checks a typed authorization code against the company and product names and the
 * program's key, and saves the code only when the check returns Ok. The OK button has no
 * DialogResult of its own, so only the Ok branch of btOk_Click closes the form. Every other result
 * shows a red message and keeps the form open. Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;

namespace BrabeVex.CopyProtectionServices {
  /// <summary>
  /// Saisie du code d'autorisation. Le code n'est enregistré que s'il est valide.
  /// </summary>
  public class AuthCodeForm : Form {

    /// <summary>
    /// Constructeur.
    /// </summary>
    public AuthCodeForm() {
      InitializeComponent();
    }

    /// <summary>
    /// Clic sur OK : le code est vérifié avec la clé du programme et enregistré s'il est valide ;
    /// sinon le formulaire reste ouvert et dit pourquoi.
    /// </summary>
    private void btOk_Click(object sender, EventArgs e) {
      // The check takes the key as a SecureString, so the key is copied into one character by
      // character.
      var key = new SecureString();
      foreach (var c in Program.MASTER_KEY)
        key.AppendChar(c);

      // The text box upper-cases input, so the trimmed code passed to the check is always upper
      // case.
      var code = tbAuthCode.Text.Trim();
      var result = CopyProtection.CheckAuthorizationCode(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName, code, key);
      switch (result) {
        case CheckAuthorizationCodeResult.Ok:
          Application.SaveAuthCode(code);
          DialogResult = DialogResult.OK;
          Close();
          return;
        case CheckAuthorizationCodeResult.Expired:
          lbError.Text = "La période de validité de ce code d'autorisation est dépassée.";
          break;
        case CheckAuthorizationCodeResult.SystemDateHasBeenPostponed:
          lbError.Text = "La date système a été reculée. Veuillez la remettre à la date correcte.";
          break;
        // Any result not matched above, invalid codes included, gets the generic message.
        default:
          lbError.Text = "Ce code d'autorisation n'est pas valide.";
          break;
      }
      lbError.Visible = true;
      // Selecting the whole code lets the user type a new one over it straight away.
      tbAuthCode.SelectAll();
      tbAuthCode.Focus();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.lbAuthCode = new System.Windows.Forms.Label();
      this.tbAuthCode = new System.Windows.Forms.TextBox();
      this.lbError = new System.Windows.Forms.Label();
      this.btOk = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lbAuthCode
      // 
      this.lbAuthCode.AutoSize = true;
      this.lbAuthCode.Location = new System.Drawing.Point(9, 9);
      this.lbAuthCode.Name = "lbAuthCode";
      this.lbAuthCode.TabIndex = 0;
      this.lbAuthCode.Text = "&Code d'autorisation :";
      // 
      // tbAuthCode
      // 
      this.tbAuthCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.tbAuthCode.Location = new System.Drawing.Point(12, 27);
      this.tbAuthCode.Name = "tbAuthCode";
      this.tbAuthCode.Size = new System.Drawing.Size(323, 20);
      this.tbAuthCode.TabIndex = 1;
      // 
      // lbError
      // 
      this.lbError.ForeColor = System.Drawing.Color.Red;
      this.lbError.Location = new System.Drawing.Point(9, 52);
      this.lbError.Name = "lbError";
      this.lbError.Size = new System.Drawing.Size(326, 30);
      this.lbError.TabIndex = 2;
      this.lbError.Visible = false;
      // 
      // btOk
      // 
      this.btOk.Location = new System.Drawing.Point(179, 87);
      this.btOk.Name = "btOk";
      this.btOk.Size = new System.Drawing.Size(75, 23);
      this.btOk.TabIndex = 3;
      this.btOk.Text = "OK";
      this.btOk.Click += new System.EventHandler(this.btOk_Click);
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(260, 87);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 4;
      this.btCancel.Text = "Annuler";
      // 
      // AuthCodeForm
      // 
      this.AcceptButton = this.btOk;
      this.CancelButton = this.btCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(350, 122);
      this.Controls.Add(this.btCancel);
      this.Controls.Add(this.btOk);
      this.Controls.Add(this.lbError);
      this.Controls.Add(this.tbAuthCode);
      this.Controls.Add(this.lbAuthCode);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AuthCodeForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Code d'autorisation";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private IContainer components;
    private Label lbAuthCode;
    private TextBox tbAuthCode;
    private Label lbError;
    private Button btOk;
    private Button btCancel;
  }
}
