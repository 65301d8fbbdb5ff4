namespace BrabeVex
{
    partial class PrefsForm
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

        private void InitializeComponent()
        {
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.chShowWizardAtStartup = new System.Windows.Forms.CheckBox();
            this.gbEmail = new System.Windows.Forms.GroupBox();
            this.chUseDefaultEmailClient = new System.Windows.Forms.CheckBox();
            this.btTest = new System.Windows.Forms.Button();
            this.chSsl = new System.Windows.Forms.CheckBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lbUserName = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.tbSmtp = new System.Windows.Forms.TextBox();
            this.lbSmtp = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.lbEmail = new System.Windows.Forms.Label();
            this.chShowTextures = new System.Windows.Forms.CheckBox();
            this.gb3dInterface = new System.Windows.Forms.GroupBox();
            this.chHardwareVertexProcessing = new System.Windows.Forms.CheckBox();
            this.gbEstimate = new System.Windows.Forms.GroupBox();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.nudEstimateNextNumber = new System.Windows.Forms.NumericUpDown();
            this.lbEstimateNextNumber = new System.Windows.Forms.Label();
            this.lbEstimateFixedCost = new System.Windows.Forms.Label();
            this.tbEstimateFixedCost = new System.Windows.Forms.TextBox();
            this.gbHeadOffice = new System.Windows.Forms.GroupBox();
            this.lbEstimateAddress = new System.Windows.Forms.Label();
            this.lbEstimatePhone = new System.Windows.Forms.Label();
            this.lbEstimateCity = new System.Windows.Forms.Label();
            this.tbEstimateFAX = new System.Windows.Forms.TextBox();
            this.tbEstimateCity = new System.Windows.Forms.TextBox();
            this.lbEstimateFAX = new System.Windows.Forms.Label();
            this.lbEstimateZip = new System.Windows.Forms.Label();
            this.tbEstimatePhone = new System.Windows.Forms.TextBox();
            this.tbEstimateAddress = new System.Windows.Forms.TextBox();
            this.lbEstimateEmail = new System.Windows.Forms.Label();
            this.tbEstimateCountry = new System.Windows.Forms.TextBox();
            this.tbEstimateEmail = new System.Windows.Forms.TextBox();
            this.tbEstimateZip = new System.Windows.Forms.TextBox();
            this.lbEstimateCountry = new System.Windows.Forms.Label();
            this.gbEstimateWriter = new System.Windows.Forms.GroupBox();
            this.lbEstimateWriterInitials = new System.Windows.Forms.Label();
            this.tbEstimateWriterInitials = new System.Windows.Forms.TextBox();
            this.lbEstimateWriterName = new System.Windows.Forms.Label();
            this.tbEstimateWriterName = new System.Windows.Forms.TextBox();
            this.lbRequired = new System.Windows.Forms.Label();
            this.gbEmail.SuspendLayout();
            this.gb3dInterface.SuspendLayout();
            this.gbEstimate.SuspendLayout();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEstimateNextNumber)).BeginInit();
            this.gbHeadOffice.SuspendLayout();
            this.gbEstimateWriter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(317, 651);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(236, 651);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "&OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // chShowWizardAtStartup
            // 
            this.chShowWizardAtStartup.AutoSize = true;
            this.chShowWizardAtStartup.Checked = true;
            this.chShowWizardAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chShowWizardAtStartup.Location = new System.Drawing.Point(13, 13);
            this.chShowWizardAtStartup.Name = "chShowWizardAtStartup";
            this.chShowWizardAtStartup.Size = new System.Drawing.Size(178, 17);
            this.chShowWizardAtStartup.TabIndex = 0;
            this.chShowWizardAtStartup.Text = "&Afficher l'assistant au démarrage";
            this.chShowWizardAtStartup.UseVisualStyleBackColor = true;
            // 
            // gbEmail
            // 
            this.gbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEmail.Controls.Add(this.chUseDefaultEmailClient);
            this.gbEmail.Controls.Add(this.btTest);
            this.gbEmail.Controls.Add(this.chSsl);
            this.gbEmail.Controls.Add(this.tbPassword);
            this.gbEmail.Controls.Add(this.lbPassword);
            this.gbEmail.Controls.Add(this.tbUserName);
            this.gbEmail.Controls.Add(this.lbUserName);
            this.gbEmail.Controls.Add(this.tbPort);
            this.gbEmail.Controls.Add(this.lbPort);
            this.gbEmail.Controls.Add(this.tbSmtp);
            this.gbEmail.Controls.Add(this.lbSmtp);
            this.gbEmail.Controls.Add(this.tbEmail);
            this.gbEmail.Controls.Add(this.lbEmail);
            this.gbEmail.Location = new System.Drawing.Point(12, 449);
            this.gbEmail.Name = "gbEmail";
            this.gbEmail.Size = new System.Drawing.Size(379, 196);
            this.gbEmail.TabIndex = 2;
            this.gbEmail.TabStop = false;
            this.gbEmail.Text = "&Envoi d'E-mail";
            // 
            // chUseDefaultEmailClient
            // 
            this.chUseDefaultEmailClient.AutoSize = true;
            this.chUseDefaultEmailClient.Checked = true;
            this.chUseDefaultEmailClient.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chUseDefaultEmailClient.Location = new System.Drawing.Point(10, 20);
            this.chUseDefaultEmailClient.Name = "chUseDefaultEmailClient";
            this.chUseDefaultEmailClient.Size = new System.Drawing.Size(218, 17);
            this.chUseDefaultEmailClient.TabIndex = 12;
            this.chUseDefaultEmailClient.Text = "Utiliser le client de &messagerie par défaut";
            this.chUseDefaultEmailClient.UseVisualStyleBackColor = true;
            this.chUseDefaultEmailClient.CheckedChanged += new System.EventHandler(this.chUseDefaultEmailClient_CheckedChanged);
            // 
            // btTest
            // 
            this.btTest.Enabled = false;
            this.btTest.Location = new System.Drawing.Point(10, 165);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(132, 23);
            this.btTest.TabIndex = 11;
            this.btTest.Text = "&Tester la connexion";
            this.btTest.UseVisualStyleBackColor = true;
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // chSsl
            // 
            this.chSsl.AutoSize = true;
            this.chSsl.Location = new System.Drawing.Point(327, 101);
            this.chSsl.Name = "chSsl";
            this.chSsl.Size = new System.Drawing.Size(46, 17);
            this.chSsl.TabIndex = 6;
            this.chSsl.Text = "&SSL";
            this.chSsl.UseVisualStyleBackColor = true;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(196, 138);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(177, 20);
            this.tbPassword.TabIndex = 10;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(193, 122);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(71, 13);
            this.lbPassword.TabIndex = 9;
            this.lbPassword.Text = "&Mot de passe";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new System.Drawing.Point(6, 138);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(184, 20);
            this.tbUserName.TabIndex = 8;
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.Location = new System.Drawing.Point(3, 122);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(84, 13);
            this.lbUserName.TabIndex = 7;
            this.lbUserName.Text = "&Nom d'utilisateur";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(287, 99);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(34, 20);
            this.tbPort.TabIndex = 5;
            this.tbPort.Text = "25";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(284, 83);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(26, 13);
            this.lbPort.TabIndex = 4;
            this.lbPort.Text = "&Port";
            // 
            // tbSmtp
            // 
            this.tbSmtp.Location = new System.Drawing.Point(6, 99);
            this.tbSmtp.Name = "tbSmtp";
            this.tbSmtp.Size = new System.Drawing.Size(275, 20);
            this.tbSmtp.TabIndex = 3;
            // 
            // lbSmtp
            // 
            this.lbSmtp.AutoSize = true;
            this.lbSmtp.Location = new System.Drawing.Point(3, 83);
            this.lbSmtp.Name = "lbSmtp";
            this.lbSmtp.Size = new System.Drawing.Size(103, 13);
            this.lbSmtp.TabIndex = 2;
            this.lbSmtp.Text = "V&otre serveur SMTP";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(6, 60);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(367, 20);
            this.tbEmail.TabIndex = 1;
            // 
            // lbEmail
            // 
            this.lbEmail.AutoSize = true;
            this.lbEmail.Location = new System.Drawing.Point(3, 44);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(103, 13);
            this.lbEmail.TabIndex = 0;
            this.lbEmail.Text = "&Votre adresse E-mail";
            // 
            // chShowTextures
            // 
            this.chShowTextures.AutoSize = true;
            this.chShowTextures.Checked = true;
            this.chShowTextures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chShowTextures.Location = new System.Drawing.Point(10, 19);
            this.chShowTextures.Name = "chShowTextures";
            this.chShowTextures.Size = new System.Drawing.Size(118, 17);
            this.chShowTextures.TabIndex = 5;
            this.chShowTextures.Text = "A&fficher les textures";
            this.chShowTextures.UseVisualStyleBackColor = true;
            // 
            // gb3dInterface
            // 
            this.gb3dInterface.Controls.Add(this.chHardwareVertexProcessing);
            this.gb3dInterface.Controls.Add(this.chShowTextures);
            this.gb3dInterface.Location = new System.Drawing.Point(13, 36);
            this.gb3dInterface.Name = "gb3dInterface";
            this.gb3dInterface.Size = new System.Drawing.Size(379, 43);
            this.gb3dInterface.TabIndex = 6;
            this.gb3dInterface.TabStop = false;
            this.gb3dInterface.Text = "Affichage &3D";
            // 
            // chHardwareVertexProcessing
            // 
            this.chHardwareVertexProcessing.AutoSize = true;
            this.chHardwareVertexProcessing.Checked = true;
            this.chHardwareVertexProcessing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chHardwareVertexProcessing.Location = new System.Drawing.Point(196, 19);
            this.chHardwareVertexProcessing.Name = "chHardwareVertexProcessing";
            this.chHardwareVertexProcessing.Size = new System.Drawing.Size(169, 17);
            this.chHardwareVertexProcessing.TabIndex = 6;
            this.chHardwareVertexProcessing.Text = "&Utiliser l'accélération matérielle";
            this.chHardwareVertexProcessing.UseVisualStyleBackColor = true;
            // 
            // gbEstimate
            // 
            this.gbEstimate.Controls.Add(this.gbSettings);
            this.gbEstimate.Controls.Add(this.gbHeadOffice);
            this.gbEstimate.Controls.Add(this.gbEstimateWriter);
            this.gbEstimate.Location = new System.Drawing.Point(13, 85);
            this.gbEstimate.Name = "gbEstimate";
            this.gbEstimate.Size = new System.Drawing.Size(379, 358);
            this.gbEstimate.TabIndex = 7;
            this.gbEstimate.TabStop = false;
            this.gbEstimate.Text = "&Proposition commerciale";
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.nudEstimateNextNumber);
            this.gbSettings.Controls.Add(this.lbEstimateNextNumber);
            this.gbSettings.Controls.Add(this.lbEstimateFixedCost);
            this.gbSettings.Controls.Add(this.tbEstimateFixedCost);
            this.gbSettings.Location = new System.Drawing.Point(6, 294);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(367, 58);
            this.gbSettings.TabIndex = 31;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Paramètres";
            // 
            // nudEstimateNextNumber
            // 
            this.nudEstimateNextNumber.Location = new System.Drawing.Point(186, 32);
            this.nudEstimateNextNumber.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudEstimateNextNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEstimateNextNumber.Name = "nudEstimateNextNumber";
            this.nudEstimateNextNumber.Size = new System.Drawing.Size(175, 20);
            this.nudEstimateNextNumber.TabIndex = 33;
            this.nudEstimateNextNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudEstimateNextNumber.ThousandsSeparator = true;
            this.nudEstimateNextNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lbEstimateNextNumber
            // 
            this.lbEstimateNextNumber.AutoSize = true;
            this.lbEstimateNextNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateNextNumber.Location = new System.Drawing.Point(183, 16);
            this.lbEstimateNextNumber.Name = "lbEstimateNextNumber";
            this.lbEstimateNextNumber.Size = new System.Drawing.Size(110, 13);
            this.lbEstimateNextNumber.TabIndex = 32;
            this.lbEstimateNextNumber.Text = "N° du prochain devis*";
            // 
            // lbEstimateFixedCost
            // 
            this.lbEstimateFixedCost.AutoSize = true;
            this.lbEstimateFixedCost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateFixedCost.Location = new System.Drawing.Point(6, 16);
            this.lbEstimateFixedCost.Name = "lbEstimateFixedCost";
            this.lbEstimateFixedCost.Size = new System.Drawing.Size(86, 13);
            this.lbEstimateFixedCost.TabIndex = 30;
            this.lbEstimateFixedCost.Text = "Frais fixes (€ / t)*";
            // 
            // tbEstimateFixedCost
            // 
            this.tbEstimateFixedCost.Location = new System.Drawing.Point(7, 32);
            this.tbEstimateFixedCost.Name = "tbEstimateFixedCost";
            this.tbEstimateFixedCost.Size = new System.Drawing.Size(173, 20);
            this.tbEstimateFixedCost.TabIndex = 29;
            // 
            // gbHeadOffice
            // 
            this.gbHeadOffice.Controls.Add(this.lbEstimateAddress);
            this.gbHeadOffice.Controls.Add(this.lbEstimatePhone);
            this.gbHeadOffice.Controls.Add(this.lbEstimateCity);
            this.gbHeadOffice.Controls.Add(this.tbEstimateFAX);
            this.gbHeadOffice.Controls.Add(this.tbEstimateCity);
            this.gbHeadOffice.Controls.Add(this.lbEstimateFAX);
            this.gbHeadOffice.Controls.Add(this.lbEstimateZip);
            this.gbHeadOffice.Controls.Add(this.tbEstimatePhone);
            this.gbHeadOffice.Controls.Add(this.tbEstimateAddress);
            this.gbHeadOffice.Controls.Add(this.lbEstimateEmail);
            this.gbHeadOffice.Controls.Add(this.tbEstimateCountry);
            this.gbHeadOffice.Controls.Add(this.tbEstimateEmail);
            this.gbHeadOffice.Controls.Add(this.tbEstimateZip);
            this.gbHeadOffice.Controls.Add(this.lbEstimateCountry);
            this.gbHeadOffice.Location = new System.Drawing.Point(6, 19);
            this.gbHeadOffice.Name = "gbHeadOffice";
            this.gbHeadOffice.Size = new System.Drawing.Size(367, 205);
            this.gbHeadOffice.TabIndex = 29;
            this.gbHeadOffice.TabStop = false;
            this.gbHeadOffice.Text = "Siège";
            // 
            // lbEstimateAddress
            // 
            this.lbEstimateAddress.AutoSize = true;
            this.lbEstimateAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateAddress.Location = new System.Drawing.Point(6, 16);
            this.lbEstimateAddress.Name = "lbEstimateAddress";
            this.lbEstimateAddress.Size = new System.Drawing.Size(49, 13);
            this.lbEstimateAddress.TabIndex = 14;
            this.lbEstimateAddress.Text = "&Adresse*";
            // 
            // lbEstimatePhone
            // 
            this.lbEstimatePhone.AutoSize = true;
            this.lbEstimatePhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimatePhone.Location = new System.Drawing.Point(5, 124);
            this.lbEstimatePhone.Name = "lbEstimatePhone";
            this.lbEstimatePhone.Size = new System.Drawing.Size(62, 13);
            this.lbEstimatePhone.TabIndex = 28;
            this.lbEstimatePhone.Text = "&Téléphone*";
            // 
            // lbEstimateCity
            // 
            this.lbEstimateCity.AutoSize = true;
            this.lbEstimateCity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateCity.Location = new System.Drawing.Point(87, 85);
            this.lbEstimateCity.Name = "lbEstimateCity";
            this.lbEstimateCity.Size = new System.Drawing.Size(30, 13);
            this.lbEstimateCity.TabIndex = 18;
            this.lbEstimateCity.Text = "&Ville*";
            // 
            // tbEstimateFAX
            // 
            this.tbEstimateFAX.Location = new System.Drawing.Point(187, 140);
            this.tbEstimateFAX.Name = "tbEstimateFAX";
            this.tbEstimateFAX.Size = new System.Drawing.Size(174, 20);
            this.tbEstimateFAX.TabIndex = 27;
            // 
            // tbEstimateCity
            // 
            this.tbEstimateCity.Location = new System.Drawing.Point(90, 101);
            this.tbEstimateCity.Name = "tbEstimateCity";
            this.tbEstimateCity.Size = new System.Drawing.Size(139, 20);
            this.tbEstimateCity.TabIndex = 19;
            // 
            // lbEstimateFAX
            // 
            this.lbEstimateFAX.AutoSize = true;
            this.lbEstimateFAX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateFAX.Location = new System.Drawing.Point(184, 124);
            this.lbEstimateFAX.Name = "lbEstimateFAX";
            this.lbEstimateFAX.Size = new System.Drawing.Size(31, 13);
            this.lbEstimateFAX.TabIndex = 26;
            this.lbEstimateFAX.Text = "&FAX*";
            // 
            // lbEstimateZip
            // 
            this.lbEstimateZip.AutoSize = true;
            this.lbEstimateZip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateZip.Location = new System.Drawing.Point(6, 85);
            this.lbEstimateZip.Name = "lbEstimateZip";
            this.lbEstimateZip.Size = new System.Drawing.Size(67, 13);
            this.lbEstimateZip.TabIndex = 16;
            this.lbEstimateZip.Text = "C&ode postal*";
            // 
            // tbEstimatePhone
            // 
            this.tbEstimatePhone.Location = new System.Drawing.Point(8, 140);
            this.tbEstimatePhone.Name = "tbEstimatePhone";
            this.tbEstimatePhone.Size = new System.Drawing.Size(173, 20);
            this.tbEstimatePhone.TabIndex = 25;
            // 
            // tbEstimateAddress
            // 
            this.tbEstimateAddress.AcceptsReturn = true;
            this.tbEstimateAddress.Location = new System.Drawing.Point(8, 32);
            this.tbEstimateAddress.Multiline = true;
            this.tbEstimateAddress.Name = "tbEstimateAddress";
            this.tbEstimateAddress.Size = new System.Drawing.Size(353, 50);
            this.tbEstimateAddress.TabIndex = 15;
            // 
            // lbEstimateEmail
            // 
            this.lbEstimateEmail.AutoSize = true;
            this.lbEstimateEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateEmail.Location = new System.Drawing.Point(5, 163);
            this.lbEstimateEmail.Name = "lbEstimateEmail";
            this.lbEstimateEmail.Size = new System.Drawing.Size(80, 13);
            this.lbEstimateEmail.TabIndex = 24;
            this.lbEstimateEmail.Text = "Adresse &E-mail*";
            // 
            // tbEstimateCountry
            // 
            this.tbEstimateCountry.Location = new System.Drawing.Point(235, 101);
            this.tbEstimateCountry.Name = "tbEstimateCountry";
            this.tbEstimateCountry.Size = new System.Drawing.Size(126, 20);
            this.tbEstimateCountry.TabIndex = 21;
            // 
            // tbEstimateEmail
            // 
            this.tbEstimateEmail.Location = new System.Drawing.Point(8, 179);
            this.tbEstimateEmail.Name = "tbEstimateEmail";
            this.tbEstimateEmail.Size = new System.Drawing.Size(353, 20);
            this.tbEstimateEmail.TabIndex = 23;
            // 
            // tbEstimateZip
            // 
            this.tbEstimateZip.Location = new System.Drawing.Point(8, 101);
            this.tbEstimateZip.Name = "tbEstimateZip";
            this.tbEstimateZip.Size = new System.Drawing.Size(76, 20);
            this.tbEstimateZip.TabIndex = 17;
            // 
            // lbEstimateCountry
            // 
            this.lbEstimateCountry.AutoSize = true;
            this.lbEstimateCountry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateCountry.Location = new System.Drawing.Point(232, 85);
            this.lbEstimateCountry.Name = "lbEstimateCountry";
            this.lbEstimateCountry.Size = new System.Drawing.Size(34, 13);
            this.lbEstimateCountry.TabIndex = 20;
            this.lbEstimateCountry.Text = "&Pays*";
            // 
            // gbEstimateWriter
            // 
            this.gbEstimateWriter.Controls.Add(this.lbEstimateWriterInitials);
            this.gbEstimateWriter.Controls.Add(this.tbEstimateWriterInitials);
            this.gbEstimateWriter.Controls.Add(this.lbEstimateWriterName);
            this.gbEstimateWriter.Controls.Add(this.tbEstimateWriterName);
            this.gbEstimateWriter.Location = new System.Drawing.Point(6, 230);
            this.gbEstimateWriter.Name = "gbEstimateWriter";
            this.gbEstimateWriter.Size = new System.Drawing.Size(367, 58);
            this.gbEstimateWriter.TabIndex = 8;
            this.gbEstimateWriter.TabStop = false;
            this.gbEstimateWriter.Text = "Rédacteur";
            // 
            // lbEstimateWriterInitials
            // 
            this.lbEstimateWriterInitials.AutoSize = true;
            this.lbEstimateWriterInitials.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateWriterInitials.Location = new System.Drawing.Point(315, 16);
            this.lbEstimateWriterInitials.Name = "lbEstimateWriterInitials";
            this.lbEstimateWriterInitials.Size = new System.Drawing.Size(46, 13);
            this.lbEstimateWriterInitials.TabIndex = 2;
            this.lbEstimateWriterInitials.Text = "Initiales*";
            // 
            // tbEstimateWriterInitials
            // 
            this.tbEstimateWriterInitials.Location = new System.Drawing.Point(318, 32);
            this.tbEstimateWriterInitials.Name = "tbEstimateWriterInitials";
            this.tbEstimateWriterInitials.Size = new System.Drawing.Size(43, 20);
            this.tbEstimateWriterInitials.TabIndex = 3;
            // 
            // lbEstimateWriterName
            // 
            this.lbEstimateWriterName.AutoSize = true;
            this.lbEstimateWriterName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbEstimateWriterName.Location = new System.Drawing.Point(6, 16);
            this.lbEstimateWriterName.Name = "lbEstimateWriterName";
            this.lbEstimateWriterName.Size = new System.Drawing.Size(33, 13);
            this.lbEstimateWriterName.TabIndex = 0;
            this.lbEstimateWriterName.Text = "&Nom*";
            // 
            // tbEstimateWriterName
            // 
            this.tbEstimateWriterName.Location = new System.Drawing.Point(6, 32);
            this.tbEstimateWriterName.Name = "tbEstimateWriterName";
            this.tbEstimateWriterName.Size = new System.Drawing.Size(306, 20);
            this.tbEstimateWriterName.TabIndex = 1;
            // 
            // lbRequired
            // 
            this.lbRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbRequired.AutoSize = true;
            this.lbRequired.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbRequired.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbRequired.Location = new System.Drawing.Point(12, 656);
            this.lbRequired.Name = "lbRequired";
            this.lbRequired.Size = new System.Drawing.Size(108, 13);
            this.lbRequired.TabIndex = 8;
            this.lbRequired.Text = "* Champs obligatoires";
            // 
            // PrefsForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(403, 686);
            this.Controls.Add(this.lbRequired);
            this.Controls.Add(this.gbEstimate);
            this.Controls.Add(this.gb3dInterface);
            this.Controls.Add(this.gbEmail);
            this.Controls.Add(this.chShowWizardAtStartup);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrefsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Préférences";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrefsForm_FormClosing);
            this.Load += new System.EventHandler(this.PrefsForm_Load);
            this.gbEmail.ResumeLayout(false);
            this.gbEmail.PerformLayout();
            this.gb3dInterface.ResumeLayout(false);
            this.gb3dInterface.PerformLayout();
            this.gbEstimate.ResumeLayout(false);
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEstimateNextNumber)).EndInit();
            this.gbHeadOffice.ResumeLayout(false);
            this.gbHeadOffice.PerformLayout();
            this.gbEstimateWriter.ResumeLayout(false);
            this.gbEstimateWriter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.CheckBox chShowWizardAtStartup;
        private System.Windows.Forms.GroupBox gbEmail;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.TextBox tbSmtp;
        private System.Windows.Forms.Label lbSmtp;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.Label lbEmail;
        private System.Windows.Forms.CheckBox chSsl;
        private System.Windows.Forms.Button btTest;
        private System.Windows.Forms.CheckBox chUseDefaultEmailClient;
        private System.Windows.Forms.CheckBox chShowTextures;
        private System.Windows.Forms.GroupBox gb3dInterface;
        private System.Windows.Forms.CheckBox chHardwareVertexProcessing;
        private System.Windows.Forms.GroupBox gbEstimate;
        private System.Windows.Forms.TextBox tbEstimateWriterName;
        private System.Windows.Forms.Label lbEstimateWriterName;
        private System.Windows.Forms.Label lbEstimateCountry;
        public System.Windows.Forms.TextBox tbEstimateZip;
        private System.Windows.Forms.Label lbEstimateAddress;
        public System.Windows.Forms.TextBox tbEstimateCountry;
        public System.Windows.Forms.TextBox tbEstimateAddress;
        private System.Windows.Forms.Label lbEstimateZip;
        public System.Windows.Forms.TextBox tbEstimateCity;
        private System.Windows.Forms.Label lbEstimateCity;
        private System.Windows.Forms.Label lbEstimateEmail;
        private System.Windows.Forms.TextBox tbEstimateEmail;
        private System.Windows.Forms.Label lbEstimatePhone;
        private System.Windows.Forms.TextBox tbEstimateFAX;
        private System.Windows.Forms.Label lbEstimateFAX;
        private System.Windows.Forms.TextBox tbEstimatePhone;
        private System.Windows.Forms.Label lbEstimateFixedCost;
        private System.Windows.Forms.TextBox tbEstimateFixedCost;
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.Label lbEstimateNextNumber;
        private System.Windows.Forms.GroupBox gbHeadOffice;
        private System.Windows.Forms.GroupBox gbEstimateWriter;
        private System.Windows.Forms.Label lbEstimateWriterInitials;
        private System.Windows.Forms.TextBox tbEstimateWriterInitials;
        private System.Windows.Forms.Label lbRequired;
        private System.Windows.Forms.NumericUpDown nudEstimateNextNumber;
    }
}
