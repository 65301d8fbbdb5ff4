namespace BrabeVex
{
    partial class EditGlobalParamsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.cbEquipmentTypes = new System.Windows.Forms.ComboBox();
            this.lbEquipmentTypes = new System.Windows.Forms.Label();
            this.lbCylindersType = new System.Windows.Forms.Label();
            this.gbCylinders = new System.Windows.Forms.GroupBox();
            this.lbCylinderHeight = new System.Windows.Forms.Label();
            this.udCylinderHeight = new System.Windows.Forms.NumericUpDown();
            this.lbCylindersHeight = new System.Windows.Forms.Label();
            this.cbCylinderTypes = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.udSoleBoardHeight = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSoleBoard = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbUnits2 = new System.Windows.Forms.Label();
            this.lbUnits1 = new System.Windows.Forms.Label();
            this.udFacadeHeight = new System.Windows.Forms.NumericUpDown();
            this.lbFacadeHeight = new System.Windows.Forms.Label();
            this.lbFacadeWidth = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cbWorkClass = new System.Windows.Forms.ComboBox();
            this.lbWorkClass = new System.Windows.Forms.Label();
            this.cbFacadeShowWall = new System.Windows.Forms.CheckBox();
            this.udFacadeLength = new System.Windows.Forms.NumericUpDown();
            this.gbCylinders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCylinderHeight)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSoleBoardHeight)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeLength)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(116, 296);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(197, 296);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // cbEquipmentTypes
            // 
            this.cbEquipmentTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEquipmentTypes.FormattingEnabled = true;
            this.cbEquipmentTypes.Location = new System.Drawing.Point(143, 27);
            this.cbEquipmentTypes.Name = "cbEquipmentTypes";
            this.cbEquipmentTypes.Size = new System.Drawing.Size(130, 21);
            this.cbEquipmentTypes.TabIndex = 2;
            // 
            // lbEquipmentTypes
            // 
            this.lbEquipmentTypes.AutoSize = true;
            this.lbEquipmentTypes.Location = new System.Drawing.Point(140, 9);
            this.lbEquipmentTypes.Name = "lbEquipmentTypes";
            this.lbEquipmentTypes.Size = new System.Drawing.Size(85, 13);
            this.lbEquipmentTypes.TabIndex = 3;
            this.lbEquipmentTypes.Text = "Type de &matériel";
            // 
            // lbCylindersType
            // 
            this.lbCylindersType.AutoSize = true;
            this.lbCylindersType.Location = new System.Drawing.Point(6, 20);
            this.lbCylindersType.Name = "lbCylindersType";
            this.lbCylindersType.Size = new System.Drawing.Size(31, 13);
            this.lbCylindersType.TabIndex = 4;
            this.lbCylindersType.Text = "&Type";
            // 
            // gbCylinders
            // 
            this.gbCylinders.Controls.Add(this.lbCylinderHeight);
            this.gbCylinders.Controls.Add(this.udCylinderHeight);
            this.gbCylinders.Controls.Add(this.lbCylindersHeight);
            this.gbCylinders.Controls.Add(this.cbCylinderTypes);
            this.gbCylinders.Controls.Add(this.lbCylindersType);
            this.gbCylinders.Location = new System.Drawing.Point(12, 54);
            this.gbCylinders.Name = "gbCylinders";
            this.gbCylinders.Size = new System.Drawing.Size(260, 68);
            this.gbCylinders.TabIndex = 5;
            this.gbCylinders.TabStop = false;
            this.gbCylinders.Text = "Vérins";
            // 
            // lbCylinderHeight
            // 
            this.lbCylinderHeight.AutoSize = true;
            this.lbCylinderHeight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbCylinderHeight.Location = new System.Drawing.Point(185, 40);
            this.lbCylinderHeight.Name = "lbCylinderHeight";
            this.lbCylinderHeight.Size = new System.Drawing.Size(21, 13);
            this.lbCylinderHeight.TabIndex = 8;
            this.lbCylinderHeight.Text = "cm";
            // 
            // udCylinderHeight
            // 
            this.udCylinderHeight.Location = new System.Drawing.Point(141, 37);
            this.udCylinderHeight.Name = "udCylinderHeight";
            this.udCylinderHeight.Size = new System.Drawing.Size(38, 20);
            this.udCylinderHeight.TabIndex = 7;
            this.udCylinderHeight.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lbCylindersHeight
            // 
            this.lbCylindersHeight.AutoSize = true;
            this.lbCylindersHeight.Location = new System.Drawing.Point(138, 19);
            this.lbCylindersHeight.Name = "lbCylindersHeight";
            this.lbCylindersHeight.Size = new System.Drawing.Size(98, 13);
            this.lbCylindersHeight.TabIndex = 6;
            this.lbCylindersHeight.Text = "&Hauteur de réglage";
            // 
            // cbCylinderTypes
            // 
            this.cbCylinderTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCylinderTypes.FormattingEnabled = true;
            this.cbCylinderTypes.Location = new System.Drawing.Point(9, 37);
            this.cbCylinderTypes.Name = "cbCylinderTypes";
            this.cbCylinderTypes.Size = new System.Drawing.Size(121, 21);
            this.cbCylinderTypes.TabIndex = 5;
            this.cbCylinderTypes.SelectionChangeCommitted += new System.EventHandler(this.cbCylinderTypes_SelectionChangeCommitted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.udSoleBoardHeight);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbSoleBoard);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 68);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "&Calage";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(185, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "cm";
            // 
            // udSoleBoardHeight
            // 
            this.udSoleBoardHeight.Location = new System.Drawing.Point(141, 37);
            this.udSoleBoardHeight.Name = "udSoleBoardHeight";
            this.udSoleBoardHeight.Size = new System.Drawing.Size(38, 20);
            this.udSoleBoardHeight.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(138, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "&Hauteur";
            // 
            // cbSoleBoard
            // 
            this.cbSoleBoard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSoleBoard.FormattingEnabled = true;
            this.cbSoleBoard.Location = new System.Drawing.Point(9, 37);
            this.cbSoleBoard.Name = "cbSoleBoard";
            this.cbSoleBoard.Size = new System.Drawing.Size(121, 21);
            this.cbSoleBoard.TabIndex = 5;
            this.cbSoleBoard.SelectionChangeCommitted += new System.EventHandler(this.cbSoleBoard_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbFacadeShowWall);
            this.groupBox2.Controls.Add(this.lbUnits2);
            this.groupBox2.Controls.Add(this.lbUnits1);
            this.groupBox2.Controls.Add(this.udFacadeHeight);
            this.groupBox2.Controls.Add(this.udFacadeLength);
            this.groupBox2.Controls.Add(this.lbFacadeHeight);
            this.groupBox2.Controls.Add(this.lbFacadeWidth);
            this.groupBox2.Location = new System.Drawing.Point(13, 203);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 87);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Façade";
            // 
            // lbUnits2
            // 
            this.lbUnits2.AutoSize = true;
            this.lbUnits2.Location = new System.Drawing.Point(216, 58);
            this.lbUnits2.Name = "lbUnits2";
            this.lbUnits2.Size = new System.Drawing.Size(15, 13);
            this.lbUnits2.TabIndex = 5;
            this.lbUnits2.Text = "m";
            // 
            // lbUnits1
            // 
            this.lbUnits1.AutoSize = true;
            this.lbUnits1.Location = new System.Drawing.Point(84, 58);
            this.lbUnits1.Name = "lbUnits1";
            this.lbUnits1.Size = new System.Drawing.Size(15, 13);
            this.lbUnits1.TabIndex = 4;
            this.lbUnits1.Text = "m";
            // 
            // udFacadeHeight
            // 
            this.udFacadeHeight.DecimalPlaces = 1;
            this.udFacadeHeight.Location = new System.Drawing.Point(140, 56);
            this.udFacadeHeight.Name = "udFacadeHeight";
            this.udFacadeHeight.Size = new System.Drawing.Size(70, 20);
            this.udFacadeHeight.TabIndex = 3;
            // 
            // lbFacadeHeight
            // 
            this.lbFacadeHeight.AutoSize = true;
            this.lbFacadeHeight.Location = new System.Drawing.Point(137, 39);
            this.lbFacadeHeight.Name = "lbFacadeHeight";
            this.lbFacadeHeight.Size = new System.Drawing.Size(45, 13);
            this.lbFacadeHeight.TabIndex = 1;
            this.lbFacadeHeight.Text = "&Hauteur";
            // 
            // lbFacadeWidth
            // 
            this.lbFacadeWidth.AutoSize = true;
            this.lbFacadeWidth.Location = new System.Drawing.Point(5, 39);
            this.lbFacadeWidth.Name = "lbFacadeWidth";
            this.lbFacadeWidth.Size = new System.Drawing.Size(43, 13);
            this.lbFacadeWidth.TabIndex = 0;
            this.lbFacadeWidth.Text = "&Largeur";
            // 
            // cbWorkClass
            // 
            this.cbWorkClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWorkClass.FormattingEnabled = true;
            this.cbWorkClass.Location = new System.Drawing.Point(13, 27);
            this.cbWorkClass.Name = "cbWorkClass";
            this.cbWorkClass.Size = new System.Drawing.Size(124, 21);
            this.cbWorkClass.TabIndex = 13;
            this.cbWorkClass.SelectionChangeCommitted += new System.EventHandler(this.cbWorkClass_SelectionChangeCommitted);
            // 
            // lbWorkClass
            // 
            this.lbWorkClass.AutoSize = true;
            this.lbWorkClass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbWorkClass.Location = new System.Drawing.Point(10, 9);
            this.lbWorkClass.Name = "lbWorkClass";
            this.lbWorkClass.Size = new System.Drawing.Size(38, 13);
            this.lbWorkClass.TabIndex = 12;
            this.lbWorkClass.Text = "&Classe";
            // 
            // cbFacadeShowWall
            // 
            this.cbFacadeShowWall.AutoSize = true;
            this.cbFacadeShowWall.Location = new System.Drawing.Point(8, 19);
            this.cbFacadeShowWall.Name = "cbFacadeShowWall";
            this.cbFacadeShowWall.Size = new System.Drawing.Size(93, 17);
            this.cbFacadeShowWall.TabIndex = 14;
            this.cbFacadeShowWall.Text = "Afficher le mur";
            this.cbFacadeShowWall.UseVisualStyleBackColor = true;
            this.cbFacadeShowWall.CheckedChanged += new System.EventHandler(this.cbFacadeShowWall_CheckedChanged);
            // 
            // udFacadeLength
            // 
            this.udFacadeLength.DecimalPlaces = 1;
            this.udFacadeLength.Location = new System.Drawing.Point(8, 56);
            this.udFacadeLength.Name = "udFacadeLength";
            this.udFacadeLength.Size = new System.Drawing.Size(70, 20);
            this.udFacadeLength.TabIndex = 2;
            // 
            // EditGlobalParamsForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(284, 331);
            this.Controls.Add(this.cbWorkClass);
            this.Controls.Add(this.lbWorkClass);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbCylinders);
            this.Controls.Add(this.lbEquipmentTypes);
            this.Controls.Add(this.cbEquipmentTypes);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditGlobalParamsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramètres globaux de l'échafaudage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditGlobalParamsForm_FormClosing);
            this.Load += new System.EventHandler(this.EditGlobalParamsForm_Load);
            this.gbCylinders.ResumeLayout(false);
            this.gbCylinders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCylinderHeight)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSoleBoardHeight)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ComboBox cbEquipmentTypes;
        private System.Windows.Forms.Label lbEquipmentTypes;
        private System.Windows.Forms.Label lbCylindersType;
        private System.Windows.Forms.GroupBox gbCylinders;
        private System.Windows.Forms.ComboBox cbCylinderTypes;
        private System.Windows.Forms.NumericUpDown udCylinderHeight;
        private System.Windows.Forms.Label lbCylindersHeight;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown udSoleBoardHeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbSoleBoard;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbCylinderHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbUnits2;
        private System.Windows.Forms.Label lbUnits1;
        private System.Windows.Forms.NumericUpDown udFacadeHeight;
        private System.Windows.Forms.Label lbFacadeHeight;
        private System.Windows.Forms.Label lbFacadeWidth;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ComboBox cbWorkClass;
        private System.Windows.Forms.Label lbWorkClass;
        private System.Windows.Forms.CheckBox cbFacadeShowWall;
        private System.Windows.Forms.NumericUpDown udFacadeLength;
    }
}
