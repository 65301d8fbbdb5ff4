/*
 * A fixed-size dialog, centred on its parent and hidden from the taskbar, that holds a two-page
 * wizard for a circular scaffolding. The first page pairs diameter and height spinners with an
 * image, and the second hosts the equipment type, guard rail and work class control. The
 * constructor builds every control before keeping the scaffolding it receives.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Welrotix.Wizard;

namespace BrabeVex
{
    /// <summary>
    /// Wizard de création d'échafaudages circulaires
    /// </summary>
    public class CircularScaffoldingWizardForm : Form
    {
        //Accès à l'échafaudage
        protected Scaffolding _scaffolding;

        private IContainer components;
        /// <summary>
        /// Fills the form and holds both pages.
        /// </summary>
        private Wizard wizard;
        private WizardPage wpFacade;
        private PictureBox pbFrontage;
        private WizardPage wpEquipmentTypeAndRailing;
        /// <summary>
        /// With no Minimum or Maximum set, both take 0 to 100 at one decimal. The diameter starts
        /// at 8 and the height at 10.
        /// </summary>
        private NumericUpDown udDiameter;
        private NumericUpDown udHeight;
        /// <summary>
        /// Starts at equipment MetrixH, guard rail Permanent and work class Class3.
        /// </summary>
        private EquipmentTypeAndRailing equipmentTypeAndRailing1;

        public CircularScaffoldingWizardForm(Scaffolding scaffolding)
        {
            InitializeComponent();
            // Stored as given, with no null check.
            _scaffolding = scaffolding;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped unless it is
            // set elsewhere.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the form releases its child controls and window.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircularScaffoldingWizardForm));
            this.wizard = new Welrotix.Wizard.Wizard();
            this.wpFacade = new Welrotix.Wizard.WizardPage();
            this.udDiameter = new System.Windows.Forms.NumericUpDown();
            this.udHeight = new System.Windows.Forms.NumericUpDown();
            this.pbFrontage = new System.Windows.Forms.PictureBox();
            this.wpEquipmentTypeAndRailing = new Welrotix.Wizard.WizardPage();
            this.equipmentTypeAndRailing1 = new BrabeVex.EquipmentTypeAndRailing();
            this.wizard.SuspendLayout();
            this.wpFacade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFrontage)).BeginInit();
            this.wpEquipmentTypeAndRailing.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wpFacade);
            this.wizard.Controls.Add(this.wpEquipmentTypeAndRailing);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Size = new System.Drawing.Size(579, 388);
            this.wizard.TabIndex = 0;
            // 
            // wpFacade
            // 
            this.wpFacade.Controls.Add(this.udDiameter);
            this.wpFacade.Controls.Add(this.udHeight);
            this.wpFacade.Controls.Add(this.pbFrontage);
            this.wpFacade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpFacade.Location = new System.Drawing.Point(0, 0);
            this.wpFacade.Name = "wpFacade";
            this.wpFacade.Size = new System.Drawing.Size(579, 340);
            this.wpFacade.TabIndex = 3;
            this.wpFacade.Title = "Dimensions de la façade";
            // 
            // udDiameter
            // 
            this.udDiameter.DecimalPlaces = 1;
            this.udDiameter.Location = new System.Drawing.Point(248, 279);
            this.udDiameter.Name = "udDiameter";
            this.udDiameter.Size = new System.Drawing.Size(51, 20);
            this.udDiameter.TabIndex = 4;
            this.udDiameter.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // udHeight
            // 
            this.udHeight.DecimalPlaces = 1;
            this.udHeight.Location = new System.Drawing.Point(382, 163);
            this.udHeight.Name = "udHeight";
            this.udHeight.Size = new System.Drawing.Size(51, 20);
            this.udHeight.TabIndex = 3;
            this.udHeight.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // pbFrontage
            // 
            this.pbFrontage.Image = global::BrabeVex.Properties.Resources.CircularScaffolding;
            this.pbFrontage.Location = new System.Drawing.Point(167, 63);
            this.pbFrontage.Name = "pbFrontage";
            this.pbFrontage.Size = new System.Drawing.Size(256, 256);
            this.pbFrontage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbFrontage.TabIndex = 2;
            this.pbFrontage.TabStop = false;
            // 
            // wpEquipmentTypeAndRailing
            // 
            this.wpEquipmentTypeAndRailing.Controls.Add(this.equipmentTypeAndRailing1);
            this.wpEquipmentTypeAndRailing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpEquipmentTypeAndRailing.Location = new System.Drawing.Point(0, 0);
            this.wpEquipmentTypeAndRailing.Name = "wpEquipmentTypeAndRailing";
            this.wpEquipmentTypeAndRailing.Size = new System.Drawing.Size(579, 388);
            this.wpEquipmentTypeAndRailing.TabIndex = 4;
            this.wpEquipmentTypeAndRailing.Title = "Type de matériel et garde-corps";
            // 
            // equipmentTypeAndRailing1
            // 
            this.equipmentTypeAndRailing1.EquipmentType = BrabeVex.EquipmentTypeEnum.MetrixH;
            this.equipmentTypeAndRailing1.GuardRailType = BrabeVex.GuardRailTypeEnum.Permanent;
            this.equipmentTypeAndRailing1.Location = new System.Drawing.Point(80, 83);
            this.equipmentTypeAndRailing1.Name = "equipmentTypeAndRailing1";
            this.equipmentTypeAndRailing1.Size = new System.Drawing.Size(419, 218);
            this.equipmentTypeAndRailing1.TabIndex = 0;
            this.equipmentTypeAndRailing1.WorkClass = BrabeVex.WorkClassEnum.Class3;
            // 
            // CircularScaffoldingWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 388);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CircularScaffoldingWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Création d\'un échafaudage circulaire";
            this.wizard.ResumeLayout(false);
            this.wpFacade.ResumeLayout(false);
            this.wpFacade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFrontage)).EndInit();
            this.wpEquipmentTypeAndRailing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
