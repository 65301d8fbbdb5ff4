using System.Windows.Forms;

namespace BrabeVex {
    partial class EditCellForm {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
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
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbConsoles = new System.Windows.Forms.GroupBox();
            this.cbConsoleRight = new System.Windows.Forms.ComboBox();
            this.lbRight = new System.Windows.Forms.Label();
            this.cbConsoleLeft = new System.Windows.Forms.ComboBox();
            this.lbLeft = new System.Windows.Forms.Label();
            this.cbConsoleStreet = new System.Windows.Forms.ComboBox();
            this.lbStreet = new System.Windows.Forms.Label();
            this.cbConsoleFacade = new System.Windows.Forms.ComboBox();
            this.lbFacade = new System.Windows.Forms.Label();
            this.lbCrossBraceFacade = new System.Windows.Forms.Label();
            this.cbCrossBraceFrontage = new System.Windows.Forms.ComboBox();
            this.chBoard = new System.Windows.Forms.CheckBox();
            this.cbLadder = new System.Windows.Forms.ComboBox();
            this.lbLadder = new System.Windows.Forms.Label();
            this.chLeftTie = new System.Windows.Forms.CheckBox();
            this.chRightTie = new System.Windows.Forms.CheckBox();
            this.gbGuardRail = new System.Windows.Forms.GroupBox();
            this.cbGuardRailRight = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbGuardRailLeft = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbGuardRailStreet = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbGuardRailFacade = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbTies = new System.Windows.Forms.GroupBox();
            this.gbCrossBraces = new System.Windows.Forms.GroupBox();
            this.cbCrossBraceStreet = new System.Windows.Forms.ComboBox();
            this.lbCrossBraceStreet = new System.Windows.Forms.Label();
            this.gbConsoles.SuspendLayout();
            this.gbGuardRail.SuspendLayout();
            this.gbTies.SuspendLayout();
            this.gbCrossBraces.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btOk.Location = new System.Drawing.Point(520, 270);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "&OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCancel.Location = new System.Drawing.Point(601, 270);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // gbConsoles
            // 
            this.gbConsoles.Controls.Add(this.cbConsoleRight);
            this.gbConsoles.Controls.Add(this.lbRight);
            this.gbConsoles.Controls.Add(this.cbConsoleLeft);
            this.gbConsoles.Controls.Add(this.lbLeft);
            this.gbConsoles.Controls.Add(this.cbConsoleStreet);
            this.gbConsoles.Controls.Add(this.lbStreet);
            this.gbConsoles.Controls.Add(this.cbConsoleFacade);
            this.gbConsoles.Controls.Add(this.lbFacade);
            this.gbConsoles.Location = new System.Drawing.Point(12, 12);
            this.gbConsoles.Name = "gbConsoles";
            this.gbConsoles.Size = new System.Drawing.Size(434, 136);
            this.gbConsoles.TabIndex = 8;
            this.gbConsoles.TabStop = false;
            this.gbConsoles.Text = "&Consoles";
            // 
            // cbConsoleRight
            // 
            this.cbConsoleRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConsoleRight.Location = new System.Drawing.Point(222, 67);
            this.cbConsoleRight.Name = "cbConsoleRight";
            this.cbConsoleRight.Size = new System.Drawing.Size(200, 21);
            this.cbConsoleRight.TabIndex = 45;
            // 
            // lbRight
            // 
            this.lbRight.AutoSize = true;
            this.lbRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbRight.Location = new System.Drawing.Point(219, 51);
            this.lbRight.Name = "lbRight";
            this.lbRight.Size = new System.Drawing.Size(52, 13);
            this.lbRight.TabIndex = 44;
            this.lbRight.Text = "Côté &droit";
            // 
            // cbConsoleLeft
            // 
            this.cbConsoleLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConsoleLeft.Location = new System.Drawing.Point(16, 67);
            this.cbConsoleLeft.Name = "cbConsoleLeft";
            this.cbConsoleLeft.Size = new System.Drawing.Size(200, 21);
            this.cbConsoleLeft.TabIndex = 43;
            // 
            // lbLeft
            // 
            this.lbLeft.AutoSize = true;
            this.lbLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbLeft.Location = new System.Drawing.Point(13, 51);
            this.lbLeft.Name = "lbLeft";
            this.lbLeft.Size = new System.Drawing.Size(68, 13);
            this.lbLeft.TabIndex = 42;
            this.lbLeft.Text = "Côté &gauche";
            // 
            // cbConsoleStreet
            // 
            this.cbConsoleStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConsoleStreet.Location = new System.Drawing.Point(123, 108);
            this.cbConsoleStreet.Name = "cbConsoleStreet";
            this.cbConsoleStreet.Size = new System.Drawing.Size(200, 21);
            this.cbConsoleStreet.TabIndex = 41;
            // 
            // lbStreet
            // 
            this.lbStreet.AutoSize = true;
            this.lbStreet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbStreet.Location = new System.Drawing.Point(120, 92);
            this.lbStreet.Name = "lbStreet";
            this.lbStreet.Size = new System.Drawing.Size(47, 13);
            this.lbStreet.TabIndex = 40;
            this.lbStreet.Text = "&Côté rue";
            // 
            // cbConsoleFacade
            // 
            this.cbConsoleFacade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConsoleFacade.Location = new System.Drawing.Point(123, 27);
            this.cbConsoleFacade.Name = "cbConsoleFacade";
            this.cbConsoleFacade.Size = new System.Drawing.Size(200, 21);
            this.cbConsoleFacade.TabIndex = 39;
            // 
            // lbFacade
            // 
            this.lbFacade.AutoSize = true;
            this.lbFacade.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbFacade.Location = new System.Drawing.Point(120, 11);
            this.lbFacade.Name = "lbFacade";
            this.lbFacade.Size = new System.Drawing.Size(65, 13);
            this.lbFacade.TabIndex = 38;
            this.lbFacade.Text = "&Côté façade";
            // 
            // lbCrossBraceFacade
            // 
            this.lbCrossBraceFacade.AutoSize = true;
            this.lbCrossBraceFacade.Location = new System.Drawing.Point(11, 21);
            this.lbCrossBraceFacade.Name = "lbCrossBraceFacade";
            this.lbCrossBraceFacade.Size = new System.Drawing.Size(65, 13);
            this.lbCrossBraceFacade.TabIndex = 10;
            this.lbCrossBraceFacade.Text = "Côté &façade";
            // 
            // cbCrossBraceFrontage
            // 
            this.cbCrossBraceFrontage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCrossBraceFrontage.FormattingEnabled = true;
            this.cbCrossBraceFrontage.Location = new System.Drawing.Point(14, 37);
            this.cbCrossBraceFrontage.Name = "cbCrossBraceFrontage";
            this.cbCrossBraceFrontage.Size = new System.Drawing.Size(200, 21);
            this.cbCrossBraceFrontage.TabIndex = 9;
            // 
            // chBoard
            // 
            this.chBoard.AutoSize = true;
            this.chBoard.Location = new System.Drawing.Point(466, 19);
            this.chBoard.Name = "chBoard";
            this.chBoard.Size = new System.Drawing.Size(68, 17);
            this.chBoard.TabIndex = 11;
            this.chBoard.Text = "&Plancher";
            this.chBoard.UseVisualStyleBackColor = true;
            // 
            // cbLadder
            // 
            this.cbLadder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLadder.FormattingEnabled = true;
            this.cbLadder.Items.AddRange(new object[] {
                                                           "Sans",
                                                           "A gauche",
                                                           "A droite"});
            this.cbLadder.Location = new System.Drawing.Point(466, 222);
            this.cbLadder.Name = "cbLadder";
            this.cbLadder.Size = new System.Drawing.Size(200, 21);
            this.cbLadder.TabIndex = 12;
            // 
            // lbLadder
            // 
            this.lbLadder.AutoSize = true;
            this.lbLadder.Location = new System.Drawing.Point(463, 207);
            this.lbLadder.Name = "lbLadder";
            this.lbLadder.Size = new System.Drawing.Size(42, 13);
            this.lbLadder.TabIndex = 13;
            this.lbLadder.Text = "&Echelle";
            // 
            // chLeftTie
            // 
            this.chLeftTie.AutoSize = true;
            this.chLeftTie.Location = new System.Drawing.Point(14, 19);
            this.chLeftTie.Name = "chLeftTie";
            this.chLeftTie.Size = new System.Drawing.Size(72, 17);
            this.chLeftTie.TabIndex = 14;
            this.chLeftTie.Text = "A &gauche";
            this.chLeftTie.UseVisualStyleBackColor = true;
            // 
            // chRightTie
            // 
            this.chRightTie.AutoSize = true;
            this.chRightTie.Location = new System.Drawing.Point(105, 19);
            this.chRightTie.Name = "chRightTie";
            this.chRightTie.Size = new System.Drawing.Size(62, 17);
            this.chRightTie.TabIndex = 15;
            this.chRightTie.Text = "A &droite";
            this.chRightTie.UseVisualStyleBackColor = true;
            // 
            // gbGuardRail
            // 
            this.gbGuardRail.Controls.Add(this.cbGuardRailRight);
            this.gbGuardRail.Controls.Add(this.label2);
            this.gbGuardRail.Controls.Add(this.cbGuardRailLeft);
            this.gbGuardRail.Controls.Add(this.label3);
            this.gbGuardRail.Controls.Add(this.cbGuardRailStreet);
            this.gbGuardRail.Controls.Add(this.label4);
            this.gbGuardRail.Controls.Add(this.cbGuardRailFacade);
            this.gbGuardRail.Controls.Add(this.label5);
            this.gbGuardRail.Location = new System.Drawing.Point(13, 154);
            this.gbGuardRail.Name = "gbGuardRail";
            this.gbGuardRail.Size = new System.Drawing.Size(433, 136);
            this.gbGuardRail.TabIndex = 16;
            this.gbGuardRail.TabStop = false;
            this.gbGuardRail.Text = "&Garde-corps";
            // 
            // cbGuardRailRight
            // 
            this.cbGuardRailRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuardRailRight.Location = new System.Drawing.Point(221, 68);
            this.cbGuardRailRight.Name = "cbGuardRailRight";
            this.cbGuardRailRight.Size = new System.Drawing.Size(200, 21);
            this.cbGuardRailRight.TabIndex = 53;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(218, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Côté &droit";
            // 
            // cbGuardRailLeft
            // 
            this.cbGuardRailLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuardRailLeft.Location = new System.Drawing.Point(15, 68);
            this.cbGuardRailLeft.Name = "cbGuardRailLeft";
            this.cbGuardRailLeft.Size = new System.Drawing.Size(200, 21);
            this.cbGuardRailLeft.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(12, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 50;
            this.label3.Text = "Côté &gauche";
            // 
            // cbGuardRailStreet
            // 
            this.cbGuardRailStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuardRailStreet.Location = new System.Drawing.Point(122, 109);
            this.cbGuardRailStreet.Name = "cbGuardRailStreet";
            this.cbGuardRailStreet.Size = new System.Drawing.Size(200, 21);
            this.cbGuardRailStreet.TabIndex = 49;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(119, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "&Côté rue";
            // 
            // cbGuardRailFacade
            // 
            this.cbGuardRailFacade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGuardRailFacade.Location = new System.Drawing.Point(122, 28);
            this.cbGuardRailFacade.Name = "cbGuardRailFacade";
            this.cbGuardRailFacade.Size = new System.Drawing.Size(200, 21);
            this.cbGuardRailFacade.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(119, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "&Côté façade";
            // 
            // gbTies
            // 
            this.gbTies.Controls.Add(this.chLeftTie);
            this.gbTies.Controls.Add(this.chRightTie);
            this.gbTies.Location = new System.Drawing.Point(452, 42);
            this.gbTies.Name = "gbTies";
            this.gbTies.Size = new System.Drawing.Size(225, 43);
            this.gbTies.TabIndex = 17;
            this.gbTies.TabStop = false;
            this.gbTies.Text = "&Amarrages";
            // 
            // gbCrossBraces
            // 
            this.gbCrossBraces.Controls.Add(this.cbCrossBraceStreet);
            this.gbCrossBraces.Controls.Add(this.lbCrossBraceStreet);
            this.gbCrossBraces.Controls.Add(this.lbCrossBraceFacade);
            this.gbCrossBraces.Controls.Add(this.cbCrossBraceFrontage);
            this.gbCrossBraces.Location = new System.Drawing.Point(452, 91);
            this.gbCrossBraces.Name = "gbCrossBraces";
            this.gbCrossBraces.Size = new System.Drawing.Size(224, 103);
            this.gbCrossBraces.TabIndex = 18;
            this.gbCrossBraces.TabStop = false;
            this.gbCrossBraces.Text = "&Diagonales";
            // 
            // cbCrossBraceStreet
            // 
            this.cbCrossBraceStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCrossBraceStreet.FormattingEnabled = true;
            this.cbCrossBraceStreet.Location = new System.Drawing.Point(14, 77);
            this.cbCrossBraceStreet.Name = "cbCrossBraceStreet";
            this.cbCrossBraceStreet.Size = new System.Drawing.Size(200, 21);
            this.cbCrossBraceStreet.TabIndex = 14;
            // 
            // lbCrossBraceStreet
            // 
            this.lbCrossBraceStreet.AutoSize = true;
            this.lbCrossBraceStreet.Location = new System.Drawing.Point(11, 61);
            this.lbCrossBraceStreet.Name = "lbCrossBraceStreet";
            this.lbCrossBraceStreet.Size = new System.Drawing.Size(47, 13);
            this.lbCrossBraceStreet.TabIndex = 13;
            this.lbCrossBraceStreet.Text = "Côté &rue";
            // 
            // EditCellForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(691, 305);
            this.Controls.Add(this.gbCrossBraces);
            this.Controls.Add(this.gbTies);
            this.Controls.Add(this.gbGuardRail);
            this.Controls.Add(this.lbLadder);
            this.Controls.Add(this.cbLadder);
            this.Controls.Add(this.chBoard);
            this.Controls.Add(this.gbConsoles);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCellForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modification d\'une maille";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditCellForm_FormClosing);
            this.gbConsoles.ResumeLayout(false);
            this.gbConsoles.PerformLayout();
            this.gbGuardRail.ResumeLayout(false);
            this.gbGuardRail.PerformLayout();
            this.gbTies.ResumeLayout(false);
            this.gbTies.PerformLayout();
            this.gbCrossBraces.ResumeLayout(false);
            this.gbCrossBraces.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Button btOk;
        private Button btCancel;
        private GroupBox gbConsoles;
        private ComboBox cbConsoleRight;
        private Label lbRight;
        private ComboBox cbConsoleLeft;
        private Label lbLeft;
        private ComboBox cbConsoleStreet;
        private Label lbStreet;
        private ComboBox cbConsoleFacade;
        private Label lbFacade;
        private Label lbCrossBraceFacade;
        private ComboBox cbCrossBraceFrontage;
        private CheckBox chBoard;
        private ComboBox cbLadder;
        private Label lbLadder;
        private CheckBox chLeftTie;
        private CheckBox chRightTie;
        private GroupBox gbGuardRail;
        private GroupBox gbTies;
        private ComboBox cbGuardRailRight;
        private Label label2;
        private ComboBox cbGuardRailLeft;
        private Label label3;
        private ComboBox cbGuardRailStreet;
        private Label label4;
        private ComboBox cbGuardRailFacade;
        private Label label5;
        private GroupBox gbCrossBraces;
        private Label lbCrossBraceStreet;
        private ComboBox cbCrossBraceStreet;
    }
}
