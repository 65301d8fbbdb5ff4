/*
 * Runs a seven-page Windows Forms wizard that edits the first scaffolding of a project: work
 * class, equipment type and guardrail, façade size, bay lengths, level heights, consoles, and a
 * summary. Some controls write into the scaffolding model as soon as they change, such as jack
 * height, sole board, work class and consoles. The bay and level grids are held on screen and
 * copied into the model only when their page closes or the wizard is terminated. The bay grid has
 * a label column 0, then one width combo per bay, with widths in row 0 and running totals in row
 * 1. The level grid lists levels top-first with the ground row last. Load must run before any grid
 * helper, because it creates the two bay rows; the flags customLengths and customHeights stop
 * automatic regeneration once the user has picked values by hand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Welrotix.Wizard;
using BrabeVex.Cylinders;
using BrabeVex.Exceptions;
using BrabeVex.Properties;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
	public class ScaffoldingWizardForm : Form
	{
	    /// <summary>
	    /// Custom numeric format: the leading "+ " is literal, one decimal is kept and the escaped
	    /// space precedes "m", so 2 prints as "+ 2.0 m". It labels every level row except the
	    /// ground row.
	    /// </summary>
	    private const string LEVEL_FORMAT = @"+ 0.0\ m";

	    #region Fields
		/// <summary>
		/// The project's first scaffolding, edited in place by every handler of the form.
		/// </summary>
		public readonly Scaffolding scaffolding;
		private readonly Project project;
	    /// <summary>
	    /// Set only by a manual first-level height pick; while set, jack and sole board changes no
	    /// longer rebuild the level grid. No code here clears it.
	    /// </summary>
	    private bool customHeights;
		/// <summary>
		/// Set by a manual bay width pick and cleared by btDivideApply_Click after the user
		/// confirms; GenerateBays does nothing while it is set.
		/// </summary>
		private bool customLengths;
		/// <summary>
		/// The instruction label's unformatted resource text, captured on the first show of the
		/// length page.
		/// </summary>
		private string lengthInstruction;
		private GroupBox gbSoleBoard;
		private Button btAddBay;
		private Button btAddLevel;
		private Button btDeleteLevels;
		private Button btDivideApply;
		private Button btRemoveBays;
		private ComboBox cbCellLengths;
		private ComboBox cbConsoleFacade;
		private ComboBox cbConsoleLeft;
		private ComboBox cbConsoleRight;
		private ComboBox cbConsoleStreet;
		private ComboBox cbCylinders;
		private ComboBox cbWorkClass;
		private DataGridViewTextBoxColumn dgBaysRowsHeaderColumn;
		private DataGridViewTextBoxColumn dgcLevel;
		private DataGridViewTextBoxColumn dgcLevelHeight;
		private DataGridViewTextBoxColumn dgcSummaryParamName;
		private DataGridViewTextBoxColumn dgcSummaryParamValue;
		private DataGridViewTextBoxColumn dgcZ;
		private DataGridTextBoxColumn dgtbArticle;
		private DataGridTextBoxColumn dgtbDescription;
		private DataGridTextBoxColumn dgtbQuantity;
		private DataGridTableStyle dgtsMaterial;
		/// <summary>
		/// Columns: 0 holds row labels, 1..n one combo per bay whose header is Tn. Row 0 holds
		/// width strings; row 1 holds read-only running totals.
		/// </summary>
		private DataGridView dgvBays;
		/// <summary>
		/// One row per level, top level first and ground level last; columns are label, absolute Z
		/// and rise to the level above.
		/// </summary>
		private DataGridView dgvLevels;
		private DataGridView dgvSummary;
		private EquipmentTypeAndRailing equipmentTypeAndRailing;
		private GroupBox gbCylinderHeight;
		private Label label1;
		private Label label17;
		private Label lbBayLengthUnit;
		private Label lbCylinderHeight;
		private Label lbCylinderHeightLabel;
		private Label lbCylinderType;
		private Label lbDistanceFromWall;
		private Label lbFacade;
		private Label lbFacadeHeight;
		private Label lbFacadeLength;
		private Label lbFacadeMeter1;
		private Label lbFacadeMeter2;
		private Label lbLeft;
		private Label lbLengthInstruction;
		private Label lbRight;
		private Label lbScaffoldingExceeds;
		private Label lbSoleBoardInfo;
		private Label lbStreet;
		private Label lbTopLevelHeight;
		private Label lbTopLevelHeightUnit;
		private Label lbWorkClassInfo;
		private RadioButton rbAmx1;
		private RadioButton rbCustomSoleBoard;
		private TextBox tbDistanceFromWall;
		private NumericUpDown udCylinderHeight;
		private NumericUpDown udFacadeHeight;
		private NumericUpDown udFacadeLength;
		private NumericUpDown udSoleBoardHeight;
		private NumericUpDown udTopLevelHeight;
		private Wizard wizard;
		private WizardPage wpConsoles;
		private WizardPage wpFacade;
		private WizardPage wpHeight;
		private WizardPage wpLength;
		private WizardPage wpSummary;
		private WizardPage wpTypeAndRailing;
		private WizardPage wpWorkClass;
		private Header wphConsoles;
		private Header wphFacade;
		private Header wphHeight;
		private Header wphLength;
		private Header wphSummary;
		private Header wphTypeAndRailing;
		private Header wphWorkClass;
		#endregion

		/// <summary>
		/// Builds every control, applies the localized resources and wires the handlers. Navigation
		/// follows the Pages order (work class, type, façade, length, height, consoles, summary),
		/// not the Controls order. The decimal(int[]) literals carry their scale in the high word
		/// of the last element: scale 2 turns 1 into 0.01 and 25 into 0.25, scale 1 turns 1 into
		/// 0.1.
		/// </summary>
		private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScaffoldingWizardForm));
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            this.dgtsMaterial = new DataGridTableStyle();
            this.dgtbArticle = new DataGridTextBoxColumn();
            this.dgtbDescription = new DataGridTextBoxColumn();
            this.dgtbQuantity = new DataGridTextBoxColumn();
            this.wizard = new Welrotix.Wizard.Wizard();
            this.wpHeight = new Welrotix.Wizard.WizardPage();
            this.lbTopLevelHeightUnit = new System.Windows.Forms.Label();
            this.lbTopLevelHeight = new System.Windows.Forms.Label();
            this.udTopLevelHeight = new System.Windows.Forms.NumericUpDown();
            this.btAddLevel = new System.Windows.Forms.Button();
            this.btDeleteLevels = new System.Windows.Forms.Button();
            this.gbSoleBoard = new System.Windows.Forms.GroupBox();
            this.lbSoleBoardInfo = new System.Windows.Forms.Label();
            this.rbCustomSoleBoard = new System.Windows.Forms.RadioButton();
            this.rbAmx1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.udSoleBoardHeight = new System.Windows.Forms.NumericUpDown();
            this.gbCylinderHeight = new System.Windows.Forms.GroupBox();
            this.lbCylinderHeightLabel = new System.Windows.Forms.Label();
            this.lbCylinderType = new System.Windows.Forms.Label();
            this.cbCylinders = new System.Windows.Forms.ComboBox();
            this.udCylinderHeight = new System.Windows.Forms.NumericUpDown();
            this.lbCylinderHeight = new System.Windows.Forms.Label();
            this.dgvLevels = new System.Windows.Forms.DataGridView();
            this.dgcLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcLevelHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wphHeight = new Welrotix.Wizard.Header();
            this.wpLength = new Welrotix.Wizard.WizardPage();
            this.lbScaffoldingExceeds = new System.Windows.Forms.Label();
            this.btRemoveBays = new System.Windows.Forms.Button();
            this.btAddBay = new System.Windows.Forms.Button();
            this.lbBayLengthUnit = new System.Windows.Forms.Label();
            this.btDivideApply = new System.Windows.Forms.Button();
            this.cbCellLengths = new System.Windows.Forms.ComboBox();
            this.lbLengthInstruction = new System.Windows.Forms.Label();
            this.dgvBays = new System.Windows.Forms.DataGridView();
            this.dgBaysRowsHeaderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wphLength = new Welrotix.Wizard.Header();
            this.wpFacade = new Welrotix.Wizard.WizardPage();
            this.udFacadeHeight = new System.Windows.Forms.NumericUpDown();
            this.udFacadeLength = new System.Windows.Forms.NumericUpDown();
            this.lbFacadeMeter2 = new System.Windows.Forms.Label();
            this.lbFacadeHeight = new System.Windows.Forms.Label();
            this.lbFacadeMeter1 = new System.Windows.Forms.Label();
            this.lbFacadeLength = new System.Windows.Forms.Label();
            this.wphFacade = new Welrotix.Wizard.Header();
            this.wpTypeAndRailing = new Welrotix.Wizard.WizardPage();
            this.equipmentTypeAndRailing = new BrabeVex.EquipmentTypeAndRailing();
            this.wphTypeAndRailing = new Welrotix.Wizard.Header();
            this.wpWorkClass = new Welrotix.Wizard.WizardPage();
            this.lbWorkClassInfo = new System.Windows.Forms.Label();
            this.cbWorkClass = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.wphWorkClass = new Welrotix.Wizard.Header();
            this.wpSummary = new Welrotix.Wizard.WizardPage();
            this.dgvSummary = new System.Windows.Forms.DataGridView();
            this.dgcSummaryParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcSummaryParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wphSummary = new Welrotix.Wizard.Header();
            this.wpConsoles = new Welrotix.Wizard.WizardPage();
            this.cbConsoleRight = new System.Windows.Forms.ComboBox();
            this.lbRight = new System.Windows.Forms.Label();
            this.cbConsoleLeft = new System.Windows.Forms.ComboBox();
            this.lbLeft = new System.Windows.Forms.Label();
            this.tbDistanceFromWall = new System.Windows.Forms.TextBox();
            this.cbConsoleStreet = new System.Windows.Forms.ComboBox();
            this.lbDistanceFromWall = new System.Windows.Forms.Label();
            this.lbStreet = new System.Windows.Forms.Label();
            this.wphConsoles = new Welrotix.Wizard.Header();
            this.cbConsoleFacade = new System.Windows.Forms.ComboBox();
            this.lbFacade = new System.Windows.Forms.Label();
            this.wizard.SuspendLayout();
            this.wpHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTopLevelHeight)).BeginInit();
            this.gbSoleBoard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSoleBoardHeight)).BeginInit();
            this.gbCylinderHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCylinderHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevels)).BeginInit();
            this.wpLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBays)).BeginInit();
            this.wpFacade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeLength)).BeginInit();
            this.wpTypeAndRailing.SuspendLayout();
            this.wpWorkClass.SuspendLayout();
            this.wpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).BeginInit();
            this.wpConsoles.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgtsMaterial
            // 
            this.dgtsMaterial.DataGrid = null;
            this.dgtsMaterial.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            this.dgtbArticle,
            this.dgtbDescription,
            this.dgtbQuantity});
            this.dgtsMaterial.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // dgtbArticle
            // 
            this.dgtbArticle.Format = "";
            this.dgtbArticle.FormatInfo = null;
            resources.ApplyResources(this.dgtbArticle, "dgtbArticle");
            // 
            // dgtbDescription
            // 
            this.dgtbDescription.Format = "";
            this.dgtbDescription.FormatInfo = null;
            resources.ApplyResources(this.dgtbDescription, "dgtbDescription");
            // 
            // dgtbQuantity
            // 
            this.dgtbQuantity.Format = "";
            this.dgtbQuantity.FormatInfo = null;
            resources.ApplyResources(this.dgtbQuantity, "dgtbQuantity");
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wpTypeAndRailing);
            this.wizard.Controls.Add(this.wpWorkClass);
            this.wizard.Controls.Add(this.wpSummary);
            this.wizard.Controls.Add(this.wpConsoles);
            this.wizard.Controls.Add(this.wpHeight);
            this.wizard.Controls.Add(this.wpLength);
            this.wizard.Controls.Add(this.wpFacade);
            resources.ApplyResources(this.wizard, "wizard");
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new Welrotix.Wizard.WizardPage[] {
            this.wpWorkClass,
            this.wpTypeAndRailing,
            this.wpFacade,
            this.wpLength,
            this.wpHeight,
            this.wpConsoles,
            this.wpSummary});
            this.wizard.CloseFromTerminate += new System.ComponentModel.CancelEventHandler(this.wizard_CloseFromTerminate);
            // 
            // wpHeight
            // 
            this.wpHeight.Controls.Add(this.lbTopLevelHeightUnit);
            this.wpHeight.Controls.Add(this.lbTopLevelHeight);
            this.wpHeight.Controls.Add(this.udTopLevelHeight);
            this.wpHeight.Controls.Add(this.btAddLevel);
            this.wpHeight.Controls.Add(this.btDeleteLevels);
            this.wpHeight.Controls.Add(this.gbSoleBoard);
            this.wpHeight.Controls.Add(this.gbCylinderHeight);
            this.wpHeight.Controls.Add(this.dgvLevels);
            this.wpHeight.Controls.Add(this.wphHeight);
            resources.ApplyResources(this.wpHeight, "wpHeight");
            this.wpHeight.IsFinishPage = false;
            this.wpHeight.Name = "wpHeight";
            this.wpHeight.CloseFromBack += new Welrotix.Wizard.PageEventHandler(this.wpHeight_CloseFromBack);
            this.wpHeight.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpHeight_CloseFromNext);
            // 
            // lbTopLevelHeightUnit
            // 
            resources.ApplyResources(this.lbTopLevelHeightUnit, "lbTopLevelHeightUnit");
            this.lbTopLevelHeightUnit.Name = "lbTopLevelHeightUnit";
            // 
            // lbTopLevelHeight
            // 
            resources.ApplyResources(this.lbTopLevelHeight, "lbTopLevelHeight");
            this.lbTopLevelHeight.Name = "lbTopLevelHeight";
            // 
            // udTopLevelHeight
            // 
            this.udTopLevelHeight.DecimalPlaces = 2;
            resources.ApplyResources(this.udTopLevelHeight, "udTopLevelHeight");
            this.udTopLevelHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.udTopLevelHeight.Name = "udTopLevelHeight";
            this.udTopLevelHeight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // btAddLevel
            // 
            resources.ApplyResources(this.btAddLevel, "btAddLevel");
            this.btAddLevel.Name = "btAddLevel";
            this.btAddLevel.UseVisualStyleBackColor = true;
            this.btAddLevel.Click += new System.EventHandler(this.btAddLevel_Click);
            // 
            // btDeleteLevels
            // 
            resources.ApplyResources(this.btDeleteLevels, "btDeleteLevels");
            this.btDeleteLevels.Name = "btDeleteLevels";
            this.btDeleteLevels.UseVisualStyleBackColor = true;
            this.btDeleteLevels.Click += new System.EventHandler(this.btDeleteLevels_Click);
            // 
            // gbSoleBoard
            // 
            this.gbSoleBoard.Controls.Add(this.lbSoleBoardInfo);
            this.gbSoleBoard.Controls.Add(this.rbCustomSoleBoard);
            this.gbSoleBoard.Controls.Add(this.rbAmx1);
            this.gbSoleBoard.Controls.Add(this.label1);
            this.gbSoleBoard.Controls.Add(this.udSoleBoardHeight);
            resources.ApplyResources(this.gbSoleBoard, "gbSoleBoard");
            this.gbSoleBoard.Name = "gbSoleBoard";
            this.gbSoleBoard.TabStop = false;
            // 
            // lbSoleBoardInfo
            // 
            this.lbSoleBoardInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lbSoleBoardInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbSoleBoardInfo, "lbSoleBoardInfo");
            this.lbSoleBoardInfo.Name = "lbSoleBoardInfo";
            // 
            // rbCustomSoleBoard
            // 
            resources.ApplyResources(this.rbCustomSoleBoard, "rbCustomSoleBoard");
            this.rbCustomSoleBoard.Name = "rbCustomSoleBoard";
            this.rbCustomSoleBoard.UseVisualStyleBackColor = true;
            this.rbCustomSoleBoard.CheckedChanged += new System.EventHandler(this.rbCustomSoleBoard_CheckedChanged);
            // 
            // rbAmx1
            // 
            resources.ApplyResources(this.rbAmx1, "rbAmx1");
            this.rbAmx1.Checked = true;
            this.rbAmx1.Name = "rbAmx1";
            this.rbAmx1.TabStop = true;
            this.rbAmx1.UseVisualStyleBackColor = true;
            this.rbAmx1.CheckedChanged += new System.EventHandler(this.rbAmx1_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // udSoleBoardHeight
            // 
            resources.ApplyResources(this.udSoleBoardHeight, "udSoleBoardHeight");
            this.udSoleBoardHeight.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.udSoleBoardHeight.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.udSoleBoardHeight.Name = "udSoleBoardHeight";
            this.udSoleBoardHeight.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.udSoleBoardHeight.ValueChanged += new System.EventHandler(this.udSoleBoardHeight_ValueChanged);
            // 
            // gbCylinderHeight
            // 
            this.gbCylinderHeight.Controls.Add(this.lbCylinderHeightLabel);
            this.gbCylinderHeight.Controls.Add(this.lbCylinderType);
            this.gbCylinderHeight.Controls.Add(this.cbCylinders);
            this.gbCylinderHeight.Controls.Add(this.udCylinderHeight);
            this.gbCylinderHeight.Controls.Add(this.lbCylinderHeight);
            resources.ApplyResources(this.gbCylinderHeight, "gbCylinderHeight");
            this.gbCylinderHeight.Name = "gbCylinderHeight";
            this.gbCylinderHeight.TabStop = false;
            // 
            // lbCylinderHeightLabel
            // 
            resources.ApplyResources(this.lbCylinderHeightLabel, "lbCylinderHeightLabel");
            this.lbCylinderHeightLabel.Name = "lbCylinderHeightLabel";
            // 
            // lbCylinderType
            // 
            resources.ApplyResources(this.lbCylinderType, "lbCylinderType");
            this.lbCylinderType.Name = "lbCylinderType";
            // 
            // cbCylinders
            // 
            this.cbCylinders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCylinders.FormattingEnabled = true;
            resources.ApplyResources(this.cbCylinders, "cbCylinders");
            this.cbCylinders.Name = "cbCylinders";
            this.cbCylinders.SelectionChangeCommitted += new System.EventHandler(this.cbCylinders_SelectionChangeCommitted);
            // 
            // udCylinderHeight
            // 
            resources.ApplyResources(this.udCylinderHeight, "udCylinderHeight");
            this.udCylinderHeight.Maximum = new decimal(new int[] {
            56,
            0,
            0,
            0});
            this.udCylinderHeight.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.udCylinderHeight.Name = "udCylinderHeight";
            this.udCylinderHeight.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.udCylinderHeight.ValueChanged += new System.EventHandler(this.udCylinderHeight_ValueChanged);
            // 
            // lbCylinderHeight
            // 
            resources.ApplyResources(this.lbCylinderHeight, "lbCylinderHeight");
            this.lbCylinderHeight.Name = "lbCylinderHeight";
            // 
            // dgvLevels
            // 
            this.dgvLevels.AllowUserToAddRows = false;
            this.dgvLevels.AllowUserToDeleteRows = false;
            this.dgvLevels.AllowUserToResizeColumns = false;
            this.dgvLevels.AllowUserToResizeRows = false;
            this.dgvLevels.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLevels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvLevels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcLevel,
            this.dgcZ,
            this.dgcLevelHeight});
            this.dgvLevels.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.dgvLevels, "dgvLevels");
            this.dgvLevels.Name = "dgvLevels";
            this.dgvLevels.RowHeadersVisible = false;
            this.dgvLevels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLevels.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLevels_DataError);
            this.dgvLevels.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLevels_EditingControlShowing);
            this.dgvLevels.SelectionChanged += new System.EventHandler(this.dgvLevels_SelectionChanged);
            // 
            // dgcLevel
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            this.dgcLevel.DefaultCellStyle = dataGridViewCellStyle17;
            this.dgcLevel.FillWeight = 80F;
            resources.ApplyResources(this.dgcLevel, "dgcLevel");
            this.dgcLevel.Name = "dgcLevel";
            this.dgcLevel.ReadOnly = true;
            this.dgcLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgcZ
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            this.dgcZ.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgcZ.FillWeight = 80F;
            resources.ApplyResources(this.dgcZ, "dgcZ");
            this.dgcZ.Name = "dgcZ";
            this.dgcZ.ReadOnly = true;
            this.dgcZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgcLevelHeight
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            this.dgcLevelHeight.DefaultCellStyle = dataGridViewCellStyle19;
            this.dgcLevelHeight.FillWeight = 60F;
            resources.ApplyResources(this.dgcLevelHeight, "dgcLevelHeight");
            this.dgcLevelHeight.Name = "dgcLevelHeight";
            this.dgcLevelHeight.ReadOnly = true;
            this.dgcLevelHeight.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgcLevelHeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wphHeight
            // 
            this.wphHeight.BackColor = System.Drawing.SystemColors.Control;
            this.wphHeight.CausesValidation = false;
            this.wphHeight.Description = "";
            resources.ApplyResources(this.wphHeight, "wphHeight");
            this.wphHeight.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphHeight.Name = "wphHeight";
            this.wphHeight.Title = "Hauteur des différents niveaux";
            // 
            // wpLength
            // 
            this.wpLength.Controls.Add(this.lbScaffoldingExceeds);
            this.wpLength.Controls.Add(this.btRemoveBays);
            this.wpLength.Controls.Add(this.btAddBay);
            this.wpLength.Controls.Add(this.lbBayLengthUnit);
            this.wpLength.Controls.Add(this.btDivideApply);
            this.wpLength.Controls.Add(this.cbCellLengths);
            this.wpLength.Controls.Add(this.lbLengthInstruction);
            this.wpLength.Controls.Add(this.dgvBays);
            this.wpLength.Controls.Add(this.wphLength);
            resources.ApplyResources(this.wpLength, "wpLength");
            this.wpLength.IsFinishPage = false;
            this.wpLength.Name = "wpLength";
            this.wpLength.CloseFromBack += new Welrotix.Wizard.PageEventHandler(this.wpLength_Close);
            this.wpLength.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpLength_Close);
            this.wpLength.ShowFromNext += new System.EventHandler(this.wpLength_ShowFromNext);
            // 
            // lbScaffoldingExceeds
            // 
            this.lbScaffoldingExceeds.BackColor = System.Drawing.Color.SandyBrown;
            this.lbScaffoldingExceeds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbScaffoldingExceeds, "lbScaffoldingExceeds");
            this.lbScaffoldingExceeds.Name = "lbScaffoldingExceeds";
            // 
            // btRemoveBays
            // 
            resources.ApplyResources(this.btRemoveBays, "btRemoveBays");
            this.btRemoveBays.Name = "btRemoveBays";
            this.btRemoveBays.UseVisualStyleBackColor = true;
            this.btRemoveBays.Click += new System.EventHandler(this.btRemoveBays_Click);
            // 
            // btAddBay
            // 
            resources.ApplyResources(this.btAddBay, "btAddBay");
            this.btAddBay.Name = "btAddBay";
            this.btAddBay.UseVisualStyleBackColor = true;
            this.btAddBay.Click += new System.EventHandler(this.btAddBay_Click);
            // 
            // lbBayLengthUnit
            // 
            resources.ApplyResources(this.lbBayLengthUnit, "lbBayLengthUnit");
            this.lbBayLengthUnit.Name = "lbBayLengthUnit";
            // 
            // btDivideApply
            // 
            resources.ApplyResources(this.btDivideApply, "btDivideApply");
            this.btDivideApply.Name = "btDivideApply";
            this.btDivideApply.UseVisualStyleBackColor = true;
            this.btDivideApply.Click += new System.EventHandler(this.btDivideApply_Click);
            // 
            // cbCellLengths
            // 
            this.cbCellLengths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCellLengths.FormattingEnabled = true;
            resources.ApplyResources(this.cbCellLengths, "cbCellLengths");
            this.cbCellLengths.Name = "cbCellLengths";
            // 
            // lbLengthInstruction
            // 
            resources.ApplyResources(this.lbLengthInstruction, "lbLengthInstruction");
            this.lbLengthInstruction.Name = "lbLengthInstruction";
            // 
            // dgvBays
            // 
            this.dgvBays.AllowUserToAddRows = false;
            this.dgvBays.AllowUserToDeleteRows = false;
            this.dgvBays.AllowUserToResizeColumns = false;
            this.dgvBays.AllowUserToResizeRows = false;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBays.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvBays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgBaysRowsHeaderColumn});
            this.dgvBays.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.dgvBays, "dgvBays");
            this.dgvBays.Name = "dgvBays";
            this.dgvBays.RowHeadersVisible = false;
            this.dgvBays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBays.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBays_DataError);
            this.dgvBays.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvBays_EditingControlShowing);
            this.dgvBays.SelectionChanged += new System.EventHandler(this.dgvBays_SelectionChanged);
            // 
            // dgBaysRowsHeaderColumn
            // 
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
            this.dgBaysRowsHeaderColumn.DefaultCellStyle = dataGridViewCellStyle21;
            this.dgBaysRowsHeaderColumn.Frozen = true;
            resources.ApplyResources(this.dgBaysRowsHeaderColumn, "dgBaysRowsHeaderColumn");
            this.dgBaysRowsHeaderColumn.Name = "dgBaysRowsHeaderColumn";
            this.dgBaysRowsHeaderColumn.ReadOnly = true;
            this.dgBaysRowsHeaderColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wphLength
            // 
            this.wphLength.BackColor = System.Drawing.SystemColors.Control;
            this.wphLength.CausesValidation = false;
            this.wphLength.Description = "Vous pouvez modifier les longueurs de maille si vous voulez éviter un obstacle o" +
    "u une ouverture.";
            resources.ApplyResources(this.wphLength, "wphLength");
            this.wphLength.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphLength.Name = "wphLength";
            this.wphLength.Title = "Longueurs de maille";
            // 
            // wpFacade
            // 
            this.wpFacade.Controls.Add(this.udFacadeHeight);
            this.wpFacade.Controls.Add(this.udFacadeLength);
            this.wpFacade.Controls.Add(this.lbFacadeMeter2);
            this.wpFacade.Controls.Add(this.lbFacadeHeight);
            this.wpFacade.Controls.Add(this.lbFacadeMeter1);
            this.wpFacade.Controls.Add(this.lbFacadeLength);
            this.wpFacade.Controls.Add(this.wphFacade);
            resources.ApplyResources(this.wpFacade, "wpFacade");
            this.wpFacade.IsFinishPage = false;
            this.wpFacade.Name = "wpFacade";
            this.wpFacade.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpFacade_CloseFromNext);
            this.wpFacade.ShowFromNext += new System.EventHandler(this.wpFacade_ShowFromNext);
            // 
            // udFacadeHeight
            // 
            this.udFacadeHeight.DecimalPlaces = 2;
            this.udFacadeHeight.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            resources.ApplyResources(this.udFacadeHeight, "udFacadeHeight");
            this.udFacadeHeight.Maximum = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.udFacadeHeight.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udFacadeHeight.Name = "udFacadeHeight";
            this.udFacadeHeight.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udFacadeHeight.Validated += new System.EventHandler(this.udFacadeHeight_Validated);
            // 
            // udFacadeLength
            // 
            this.udFacadeLength.DecimalPlaces = 2;
            this.udFacadeLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.udFacadeLength, "udFacadeLength");
            this.udFacadeLength.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udFacadeLength.Name = "udFacadeLength";
            this.udFacadeLength.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.udFacadeLength.Validated += new System.EventHandler(this.udFacadeLength_Validated);
            // 
            // lbFacadeMeter2
            // 
            resources.ApplyResources(this.lbFacadeMeter2, "lbFacadeMeter2");
            this.lbFacadeMeter2.Name = "lbFacadeMeter2";
            // 
            // lbFacadeHeight
            // 
            resources.ApplyResources(this.lbFacadeHeight, "lbFacadeHeight");
            this.lbFacadeHeight.Name = "lbFacadeHeight";
            // 
            // lbFacadeMeter1
            // 
            resources.ApplyResources(this.lbFacadeMeter1, "lbFacadeMeter1");
            this.lbFacadeMeter1.Name = "lbFacadeMeter1";
            // 
            // lbFacadeLength
            // 
            resources.ApplyResources(this.lbFacadeLength, "lbFacadeLength");
            this.lbFacadeLength.Name = "lbFacadeLength";
            // 
            // wphFacade
            // 
            this.wphFacade.BackColor = System.Drawing.SystemColors.Control;
            this.wphFacade.CausesValidation = false;
            this.wphFacade.Description = "";
            resources.ApplyResources(this.wphFacade, "wphFacade");
            this.wphFacade.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphFacade.Name = "wphFacade";
            this.wphFacade.Title = "Dimensions de la façade";
            // 
            // wpTypeAndRailing
            // 
            this.wpTypeAndRailing.Controls.Add(this.equipmentTypeAndRailing);
            this.wpTypeAndRailing.Controls.Add(this.wphTypeAndRailing);
            resources.ApplyResources(this.wpTypeAndRailing, "wpTypeAndRailing");
            this.wpTypeAndRailing.IsFinishPage = false;
            this.wpTypeAndRailing.Name = "wpTypeAndRailing";
            this.wpTypeAndRailing.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpTypeAndRailing_CloseFromNext);
            this.wpTypeAndRailing.ShowFromNext += new System.EventHandler(this.wpTypeAndRailing_ShowFromNext);
            // 
            // equipmentTypeAndRailing
            // 
            this.equipmentTypeAndRailing.EquipmentType = BrabeVex.EquipmentTypeEnum.MetrixH;
            this.equipmentTypeAndRailing.GuardRailType = BrabeVex.GuardRailTypeEnum.Permanent;
            resources.ApplyResources(this.equipmentTypeAndRailing, "equipmentTypeAndRailing");
            this.equipmentTypeAndRailing.Name = "equipmentTypeAndRailing";
            this.equipmentTypeAndRailing.WorkClass = default(BrabeVex.WorkClassEnum);
            // 
            // wphTypeAndRailing
            // 
            this.wphTypeAndRailing.BackColor = System.Drawing.SystemColors.Control;
            this.wphTypeAndRailing.CausesValidation = false;
            this.wphTypeAndRailing.Description = "";
            resources.ApplyResources(this.wphTypeAndRailing, "wphTypeAndRailing");
            this.wphTypeAndRailing.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphTypeAndRailing.Name = "wphTypeAndRailing";
            this.wphTypeAndRailing.Title = "Type de matériel et choix des gardes-corps";
            // 
            // wpWorkClass
            // 
            this.wpWorkClass.Controls.Add(this.lbWorkClassInfo);
            this.wpWorkClass.Controls.Add(this.cbWorkClass);
            this.wpWorkClass.Controls.Add(this.label17);
            this.wpWorkClass.Controls.Add(this.wphWorkClass);
            resources.ApplyResources(this.wpWorkClass, "wpWorkClass");
            this.wpWorkClass.IsFinishPage = false;
            this.wpWorkClass.Name = "wpWorkClass";
            this.wpWorkClass.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpWorkClass_CloseFromNext);
            // 
            // lbWorkClassInfo
            // 
            this.lbWorkClassInfo.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lbWorkClassInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbWorkClassInfo, "lbWorkClassInfo");
            this.lbWorkClassInfo.Name = "lbWorkClassInfo";
            // 
            // cbWorkClass
            // 
            this.cbWorkClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbWorkClass, "cbWorkClass");
            this.cbWorkClass.Name = "cbWorkClass";
            this.cbWorkClass.SelectionChangeCommitted += new System.EventHandler(this.cbWorkClass_SelectionChangeCommitted);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // wphWorkClass
            // 
            this.wphWorkClass.BackColor = System.Drawing.SystemColors.Control;
            this.wphWorkClass.CausesValidation = false;
            this.wphWorkClass.Description = "";
            resources.ApplyResources(this.wphWorkClass, "wphWorkClass");
            this.wphWorkClass.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphWorkClass.Name = "wphWorkClass";
            this.wphWorkClass.Title = "Classe de l\'échafaudage";
            // 
            // wpSummary
            // 
            this.wpSummary.Controls.Add(this.dgvSummary);
            this.wpSummary.Controls.Add(this.wphSummary);
            resources.ApplyResources(this.wpSummary, "wpSummary");
            this.wpSummary.IsFinishPage = true;
            this.wpSummary.Name = "wpSummary";
            this.wpSummary.CloseFromBack += new Welrotix.Wizard.PageEventHandler(this.wpSummary_CloseFromBack);
            this.wpSummary.CloseFromNext += new Welrotix.Wizard.PageEventHandler(this.wpSummary_CloseFromNext);
            this.wpSummary.ShowFromNext += new System.EventHandler(this.wpSummary_ShowFromNext);
            // 
            // dgvSummary
            // 
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.AllowUserToDeleteRows = false;
            this.dgvSummary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcSummaryParamName,
            this.dgcSummaryParamValue});
            resources.ApplyResources(this.dgvSummary, "dgvSummary");
            this.dgvSummary.Name = "dgvSummary";
            this.dgvSummary.ReadOnly = true;
            this.dgvSummary.RowHeadersVisible = false;
            this.dgvSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSummary.SelectionChanged += new System.EventHandler(this.dgvSummary_SelectionChanged);
            // 
            // dgcSummaryParamName
            // 
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Control;
            this.dgcSummaryParamName.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.dgcSummaryParamName, "dgcSummaryParamName");
            this.dgcSummaryParamName.Name = "dgcSummaryParamName";
            this.dgcSummaryParamName.ReadOnly = true;
            // 
            // dgcSummaryParamValue
            // 
            this.dgcSummaryParamValue.FillWeight = 200F;
            resources.ApplyResources(this.dgcSummaryParamValue, "dgcSummaryParamValue");
            this.dgcSummaryParamValue.Name = "dgcSummaryParamValue";
            this.dgcSummaryParamValue.ReadOnly = true;
            // 
            // wphSummary
            // 
            this.wphSummary.BackColor = System.Drawing.SystemColors.Control;
            this.wphSummary.CausesValidation = false;
            this.wphSummary.Description = "Vérifiez vos paramètres avant la génération de l\'échafaudage.";
            resources.ApplyResources(this.wphSummary, "wphSummary");
            this.wphSummary.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphSummary.Name = "wphSummary";
            this.wphSummary.Title = "Résumé";
            // 
            // wpConsoles
            // 
            this.wpConsoles.Controls.Add(this.cbConsoleRight);
            this.wpConsoles.Controls.Add(this.lbRight);
            this.wpConsoles.Controls.Add(this.cbConsoleLeft);
            this.wpConsoles.Controls.Add(this.lbLeft);
            this.wpConsoles.Controls.Add(this.tbDistanceFromWall);
            this.wpConsoles.Controls.Add(this.cbConsoleStreet);
            this.wpConsoles.Controls.Add(this.lbDistanceFromWall);
            this.wpConsoles.Controls.Add(this.lbStreet);
            this.wpConsoles.Controls.Add(this.wphConsoles);
            this.wpConsoles.Controls.Add(this.cbConsoleFacade);
            this.wpConsoles.Controls.Add(this.lbFacade);
            resources.ApplyResources(this.wpConsoles, "wpConsoles");
            this.wpConsoles.IsFinishPage = false;
            this.wpConsoles.Name = "wpConsoles";
            // 
            // cbConsoleRight
            // 
            this.cbConsoleRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbConsoleRight, "cbConsoleRight");
            this.cbConsoleRight.Name = "cbConsoleRight";
            this.cbConsoleRight.SelectionChangeCommitted += new System.EventHandler(this.cbConsoleRight_SelectionChangeCommitted);
            // 
            // lbRight
            // 
            resources.ApplyResources(this.lbRight, "lbRight");
            this.lbRight.Name = "lbRight";
            // 
            // cbConsoleLeft
            // 
            this.cbConsoleLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbConsoleLeft, "cbConsoleLeft");
            this.cbConsoleLeft.Name = "cbConsoleLeft";
            this.cbConsoleLeft.SelectionChangeCommitted += new System.EventHandler(this.cbConsoleLeft_SelectionChangeCommitted);
            // 
            // lbLeft
            // 
            resources.ApplyResources(this.lbLeft, "lbLeft");
            this.lbLeft.Name = "lbLeft";
            // 
            // tbDistanceFromWall
            // 
            resources.ApplyResources(this.tbDistanceFromWall, "tbDistanceFromWall");
            this.tbDistanceFromWall.Name = "tbDistanceFromWall";
            this.tbDistanceFromWall.ReadOnly = true;
            // 
            // cbConsoleStreet
            // 
            this.cbConsoleStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbConsoleStreet, "cbConsoleStreet");
            this.cbConsoleStreet.Name = "cbConsoleStreet";
            this.cbConsoleStreet.SelectionChangeCommitted += new System.EventHandler(this.cbConsoleStreet_SelectionChangeCommitted);
            // 
            // lbDistanceFromWall
            // 
            resources.ApplyResources(this.lbDistanceFromWall, "lbDistanceFromWall");
            this.lbDistanceFromWall.Name = "lbDistanceFromWall";
            // 
            // lbStreet
            // 
            resources.ApplyResources(this.lbStreet, "lbStreet");
            this.lbStreet.Name = "lbStreet";
            // 
            // wphConsoles
            // 
            this.wphConsoles.BackColor = System.Drawing.SystemColors.Control;
            this.wphConsoles.CausesValidation = false;
            this.wphConsoles.Description = "Les consoles vous permettent d\'augmenter la largeur ou la longueur de l\'échafaud" +
    "age.";
            resources.ApplyResources(this.wphConsoles, "wphConsoles");
            this.wphConsoles.Image = global::BrabeVex.Properties.Resources.BelvozaVellavoLogo100;
            this.wphConsoles.Name = "wphConsoles";
            this.wphConsoles.Title = "Consoles";
            // 
            // cbConsoleFacade
            // 
            this.cbConsoleFacade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbConsoleFacade, "cbConsoleFacade");
            this.cbConsoleFacade.Name = "cbConsoleFacade";
            this.cbConsoleFacade.SelectionChangeCommitted += new System.EventHandler(this.cbConsoleFacade_SelectionChangeCommitted);
            // 
            // lbFacade
            // 
            resources.ApplyResources(this.lbFacade, "lbFacade");
            this.lbFacade.Name = "lbFacade";
            // 
            // ScaffoldingWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaffoldingWizardForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ScaffoldingWizardForm_Load);
            this.wizard.ResumeLayout(false);
            this.wpHeight.ResumeLayout(false);
            this.wpHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTopLevelHeight)).EndInit();
            this.gbSoleBoard.ResumeLayout(false);
            this.gbSoleBoard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSoleBoardHeight)).EndInit();
            this.gbCylinderHeight.ResumeLayout(false);
            this.gbCylinderHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCylinderHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevels)).EndInit();
            this.wpLength.ResumeLayout(false);
            this.wpLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBays)).EndInit();
            this.wpFacade.ResumeLayout(false);
            this.wpFacade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFacadeLength)).EndInit();
            this.wpTypeAndRailing.ResumeLayout(false);
            this.wpWorkClass.ResumeLayout(false);
            this.wpWorkClass.PerformLayout();
            this.wpSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).EndInit();
            this.wpConsoles.ResumeLayout(false);
            this.wpConsoles.PerformLayout();
            this.ResumeLayout(false);

		}

		#region Constructeur

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ScaffoldingWizardForm" />.
		/// </summary>
		/// <param name="project">Le projet</param>
		/// <exception cref="ArgumentNullException">Si le projet indiqué est null.</exception>
		public ScaffoldingWizardForm(Project project)
		{
			// Checked before InitializeComponent, so a null project creates no controls.
			if (project == null)
			{
				throw new ArgumentNullException(@"project");
			}
			InitializeComponent();
			this.project = project;

			// The wizard needs a scaffolding to edit; an empty list throws after the controls are
			// built.
			if (project.Scaffoldings.Count == 0)
			{
				throw new InvalidOperationException(@"Il devrait y avoir au moins un échafaudage dans le projet.");
			}
			// Only index 0 is ever edited, whatever else the project holds.
			this.scaffolding = this.project.Scaffoldings[0];
		}

		/// <summary>
		/// Sum of the committed widths in row 0. Unparsable cells count as 0. It throws until Load
		/// has added the two grid rows.
		/// </summary>
		public decimal CumulativeLength
		{
			get
			{
				// The rows are added in Load; until then there is nothing to sum.
				if (this.dgvBays.Rows.Count < 2)
				{
					throw new ApplicationException(@"La ligne des largeurs cumulées n'existe pas encore.");
				}

				DataGridViewRow defaultRow = this.dgvBays.Rows[0];
				decimal result = 0;
			    // Starts at 1 to skip the label column.
			    for (int i = 1; i < this.dgvBays.Columns.Count; i++)
			    {
			        decimal value;
			        // The cast relies on row 0 always holding strings, as written by AddBayColumn,
			        // GenerateBays and UpdateDGVValue.
			        decimal.TryParse((string) ((DataGridViewComboBoxCell) defaultRow.Cells[i]).Value, out value);
			        result += value;
			    }
			    return result;
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// Appends at index Columns.Count, so the header number equals the current column count:
		/// with the label column and three bays the new header is T4.
		/// </summary>
		private void AddBayColumn()
		{
			// 1 picks the last entry of Bay.widths; Class 6 switches to the entry before it.
			int marginToCover = 1;
			if (this.scaffolding.WorkClass == WorkClassEnum.Class6)
			{
				// La marge à couvrir doit être de 1.50 pour la classe 6 pour que les échafaudages de type mixte affichent une longueur de fond valide ( > 3 ) par défaut.
				marginToCover = 2;
			}
			// Uses the largest standard width, or the second largest under Class 6.
			this.AddBayColumn(this.dgvBays.Columns.Count, Bay.widths[Bay.widths.Length - marginToCover]);
		}

		/// <summary>
		/// Goes through the validating overload, so a non-standard width throws before any column
		/// is added.
		/// </summary>
		private void AddBayColumn(decimal width)
		{
			this.AddBayColumn(this.dgvBays.Columns.Count, width);
		}

		/// <summary>
		/// Refills a bay column's combo with the string form of each standard width, and fixes its
		/// header alignment and its 50-pixel width.
		/// </summary>
		private void UpdateDGVBayWidthItems(DataGridViewComboBoxColumn dgvc)
		{
			dgvc.Items.Clear();
			dgvc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvc.Width = 50;
			for (int i = 0; i < Bay.widths.Length; i++)
			{
				// Class 6 hides the 3 m width from the per-bay combos.
				if (this.scaffolding.WorkClass != WorkClassEnum.Class6
					|| this.scaffolding.WorkClass == WorkClassEnum.Class6 && Bay.widths[i] != 3m)
				{
					// Formatted with the current culture, as the values written by AddBayColumn
					// are, so a cell value like "2.5" matches its item text exactly.
					dgvc.Items.Add(Bay.widths[i].ToString());
				}
			}
		}

		/// <summary>
		/// Under Class 6, any bay still showing 3 m is switched to 2.5 m, because 3 is no longer a
		/// valid combo item.
		/// </summary>
		private void UpdateDGVValue()
		{
			// Walks every cell of row 0, including the label column, which the ColumnIndex test
			// skips.
			foreach (DataGridViewCell cell in this.dgvBays.Rows[0].Cells)
			{
				// The test compares against the exact text "3".
				if (cell.ColumnIndex != 0 && this.scaffolding.WorkClass == WorkClassEnum.Class6 && (string) cell.Value == "3")
				{
					cell.Value = 2.5m.ToString();
				}
			}
		}


        /// <summary>
        /// Appends one bay column. Row 0 becomes a width combo holding the standard widths. Row 1's
        /// cell is replaced with a read-only text cell for the cumulative length. The width must be
        /// one of Bay.widths, or an exception is thrown.
        /// </summary>
        private void AddBayColumn(int bayNum, decimal width)
		{
			// Decimal equality ignores trailing zeros, so 2.50 matches 2.5.
			if (Array.IndexOf(Bay.widths, width) == -1)
			{
				throw new ApplicationException(@"La longueur " + width + " n'est pas une longueur standard de maille.");
			}
			Trace.WriteLine(@"Ajoute la travée T" + bayNum + " avec une largeur de " + width + @" m");
			// The column name keeps the number it was given; only HeaderText is renumbered later
			// by UpdateBayNum.
			DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn
			{
				Name = @"dgvBayColumn" + bayNum,
				HeaderText = @"T" + bayNum
			};

			// Items are filled before the column joins the grid, so the width string written next
			// already has a matching item.
			this.UpdateDGVBayWidthItems(column);

			// Adding the column gives each existing row a cell in it; rows 0 and 1 must already
			// exist, or the Rows indexers below throw.
			this.dgvBays.Columns.Add(column);
			// Stored as a string because the combo items are strings. A decimal value would not
			// match any item and would raise DataError.
			this.dgvBays.Rows[0].Cells[column.Index].Value = width.ToString();

			// Row 1's combo cell is swapped for a plain read-only text cell. Its 0 is overwritten
			// with the running total by UpdateCumulationLength.
			DataGridViewTextBoxCell addcell = new DataGridViewTextBoxCell();
			this.dgvBays.Rows[1].Cells[column.Index] = addcell;
			addcell.Style.BackColor = SystemColors.Control;
			addcell.Value = 0;
			addcell.ReadOnly = true;
		}

		/// <summary>
		/// Called at Load and after each console choice, so the read-only box tracks the model's
		/// distance from the wall.
		/// </summary>
		private void UpdateConsoleUI()
		{
			this.tbDistanceFromWall.Text = this.scaffolding.DistanceFromWall.ToString();
		}

		/// <summary>
		/// Read-only access to the project given to the constructor.
		/// </summary>
		public Project Project => project;

	    #endregion

		#region Evénements nés de l'assistant et de ses pages

		/// <summary>
		/// The level list uses the left bay's cell keys, which are heights in metres. The console
		/// rows assume every console combo has a selection.
		/// </summary>
		private void wpSummary_ShowFromNext(object sender, EventArgs e)
		{
			// Bay widths in the model's bay order, joined with " ; " further down.
			string[] strWidths = new string[this.scaffolding.Bays.Count];
			int i = 0;
		    foreach (Bay bay in scaffolding.Bays)
		    {
		        strWidths[i] = bay.Width.ToString();
		        i++;
		    }

			// Heights come from the left bay's cell keys. The cast to double drops decimal
			// trailing zeros, so 2.50 prints as "2.5 m".
			string[] strHeights = new string[this.scaffolding.LeftBay.Cells.Count];
			i = 0;
			foreach (decimal key in this.scaffolding.LeftBay.Cells.Keys)
			{
				strHeights[i] = (double) key + @" m";
				i++;
			}
            
            
            // Cleared first, because this page can be shown again after Back and would otherwise
            // repeat its rows.
            this.dgvSummary.Rows.Clear();
            // Builds the equipment type object only to obtain its display name.
            EquipmentType eqt = EquipmentType.Create(this.scaffolding.Type);
			this.dgvSummary.Rows.Add("Type de matériel", eqt.Name);
			this.dgvSummary.Rows.Add("Type de garde-corps", this.scaffolding.GuardRailType == GuardRailTypeEnum.Ledgers ? Translate.LedgerGuardRail : Translate.PermanentGuardRail);
			this.dgvSummary.Rows.Add("Longueur de l'échafaudage", this.scaffolding.Length.Meter + @" m");
            this.dgvSummary.Rows.Add("Longueurs des mailles", string.Join(" ; ", strWidths));
            // Jack and sole board heights are shown in centimetres, level heights in metres.
            this.dgvSummary.Rows.Add("Hauteur de réglage des vérins", this.scaffolding.Cylinder.Height.Centimeter + @" cm");
			this.dgvSummary.Rows.Add("Type de calage", this.scaffolding.SoleBoardType == Scaffolding.SoleBoardTypes.AMX1 ? "AMX1" : "Personnalisé");
			this.dgvSummary.Rows.Add("Hauteur du calage ", this.scaffolding.SoleBoardHeight.Centimeter + @" cm");
			this.dgvSummary.Rows.Add("Hauteur des niveaux ", string.Join(" ; ", strHeights));
			this.dgvSummary.Rows.Add("Consoles coté façade", this.cbConsoleFacade.SelectedItem.ToString());
			this.dgvSummary.Rows.Add("Consoles coté rue", this.cbConsoleStreet.SelectedItem.ToString());
			this.dgvSummary.Rows.Add("Consoles coté gauche", this.cbConsoleLeft.SelectedItem.ToString());
			this.dgvSummary.Rows.Add("Consoles coté droit", this.cbConsoleRight.SelectedItem.ToString());
			// Looks up the display name of the model's work class.
			WorkClass wc = new WorkClass(this.scaffolding.WorkClass);
			this.dgvSummary.Rows.Add("Classe", wc.name);

			// Finish is the only way out of the summary page. wpSummary_CloseFromBack shows the
			// terminate button again.
			this.wizard.btTerminate.Visible = false;
		}


		#region Page : Hauteurs

		private void btDivideApply_Click(object sender, EventArgs e)
		{
			// Nothing is selected when the left bay's width is not in the list: there is nothing to divide by.
			if (this.cbCellLengths.SelectedItem == null)
			{
				this.cbCellLengths.Focus();
				return;
			}
			// The combo items are boxed decimals from UpdateBayWidth, so this conversion always
			// succeeds.
			double value = System.Convert.ToDouble(this.cbCellLengths.SelectedItem);
			// Fewer than one whole bay of the chosen width fits the maximum length: a 3 m width
			// with a 2 m maximum gives floor(0.67) = 0 and the message.
			if ((int) Math.Floor(this.scaffolding.Frontage.ScaffoldingMaxLength.Meter / (decimal) value) < 1)
			{
				MessageBox.Show(
					string.Format(
						"La longueur de maille sélectionnée ({0}) est supérieure à la longueur maximale permise par la longueur de votre façade.\nSélectionnez une longueur de maille plus petite ou augmentez la longueur de votre échafaudage.",
						this.cbCellLengths.SelectedItem), BrabeVexStrings.CellLengthTooHigh, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.cbCellLengths.Focus();
				return;
			}
			// The user is asked only when hand-edited widths would be overwritten.
			if (customLengths && MessageBox.Show(BrabeVexStrings.LengthsWillBeLosed, BrabeVexStrings.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				// Lorsque le client change une longueur conseillée à la main et change ensuite d'avis. 
				// Assez rare, mais ça arrive.
				return;
			}
			// Cleared before the call, because GenerateBays returns at once while the flag is set.
			this.customLengths = false;
			this.GenerateBays();
		}

		/// <summary>
		/// Splits the scaffold's maximum length into bays of the selected width. The bay grid gains
		/// or loses trailing columns until one column exists per piece, and then the widths are
		/// written in. Does nothing once the user has edited a width by hand, or while no width is
		/// selected.
		/// </summary>
		private void GenerateBays()
		{
			if (this.customLengths || this.cbCellLengths.SelectedItem == null)
			{
				return;
			}

			// The selected width is also the width of any columns added below before the real
			// pieces are written.
			decimal maxWidth = System.Convert.ToDecimal(this.cbCellLengths.SelectedItem);
			Trace.WriteLine(@"Divise la longueur maximale de l'échafaudage (" + this.scaffolding.Frontage.ScaffoldingMaxLength.Meter + @" m) en travée de " + maxWidth + @" m");
			// Returns the widths of the pieces the maximum length is split into; their count sets
			// the number of bay columns.
			decimal[] result = Scaffolding.DivideLength(this.scaffolding.Frontage.ScaffoldingMaxLength.Meter, maxWidth);
			Trace.WriteLine(@"Résultat de la division : " + result);
			// Column 0 holds the row labels, so the bay count is ColumnCount - 1.
			if (result.Length > this.dgvBays.ColumnCount - 1)
			{
				// Example: four pieces and three bay columns (ColumnCount 4) add one column.
				int bayToAdd = result.Length - (this.dgvBays.ColumnCount - 1);
				for (int i = 0; i < bayToAdd; i++)
				{
					// The selected width always passes AddBayColumn's check, since the combo holds
					// only standard widths.
					this.AddBayColumn(maxWidth);
				}
			}
			else
			{
				// Example: two pieces and four bay columns remove two columns from the right.
				int bayToRemove = this.dgvBays.ColumnCount - 1 - result.Length;
				for (int i = 0; i < bayToRemove; i++)
				{
					this.dgvBays.Columns.RemoveAt(this.dgvBays.Columns.Count - 1);
				}
			}

			// Remplire le premier row avec le resultat.
			DataGridViewRow firstRow = this.dgvBays.Rows[0];
			// An empty division removes every bay column and leaves nothing to fill.
			if (result.Length != 0)
			{
				// Column i holds piece i - 1 because column 0 is the label column.
				for (int i = 1; i < this.dgvBays.Columns.Count; i++)
				{
					firstRow.Cells[i].Value = result[i - 1].ToString();
				}
			}
			// Zero is passed because no width cell is being edited here.
			this.UpdateCumulationLength(decimal.Zero);
		}

		/// <summary>
		/// Rebuilds the level grid from the left bay, top level first. The bottom row gets an
		/// editable combo for the first rise, read from Cells.Values[1]; a ground level alone has no
		/// rise and shows "-".
		/// </summary>
		private void GenerateLevels()
		{
			// Rebuilt from scratch, which discards any hand-picked first-level height.
			this.dgvLevels.Rows.Clear();
			if (this.scaffolding.Bays.Count == 0)
			{
				return;
			}

			// Cells are sorted by height key, so index i is level i counted from the ground;
			// walking down the indices puts the top level in the first row.
			for (int i = this.scaffolding.LeftBay.Cells.Count - 1; i >= 0; i--)
			{
				Cell cell = this.scaffolding.LeftBay.Cells.Values[i];
				// Columns: the ground label or the formatted level height, the absolute Z (first
				// level Z plus the board height), and the rise to the cell above or "-" for the
				// top.
				int rowId = this.dgvLevels.Rows.Add(
					i == 0 ? Translate.FirstLedger : cell.BoardZ.Meter.ToString(ScaffoldingWizardForm.LEVEL_FORMAT),
					(this.scaffolding.FirstLevelZ + cell.BoardZ).ToString(),
					cell.IsTop ? "-" : (cell.TopCell.BoardZ - cell.BoardZ).Meter.ToString()
					);
				// Only the ground row gets a combo, and only when some level lies above it.
				if (i == 0 && !cell.IsTop)
				{
					var comboBoxCell = new DataGridViewComboBoxCell();
					// Replaces the read-only text cell with an editable combo in the height
					// column.
					this.dgvLevels.Rows[rowId].Cells[2] = comboBoxCell;
					// The only first-level heights offered, in metres. They are formatted with the
					// current culture so they match the parse in
					// cbLevelHeight_SelectedIndexChanged.
					comboBoxCell.Items.AddRange(0.5.ToString(), 1.0.ToString(), 1.5.ToString(), 2.0.ToString());
					// With the ground level at 0, the second cell's height is the first rise:
					// levels at 0, 1.5 and 3.5 show 1.5.
					comboBoxCell.Value = this.scaffolding.LeftBay.Cells.Values[1].BoardZ.Meter.ToString();
					comboBoxCell.ReadOnly = false;
				}
			}
		}

		/// <summary>
		/// Walks the level grid from the bottom row up and rebuilds each level's height from ground
		/// as the running sum of the heights below it. The combo value being edited is not
		/// committed yet, so it is passed in as selectedValue. The top row shows "-" and adds 0.
		/// </summary>
		private void UpdateLevelsAndHeightsFromGround(double? selectedValue = null)
		{
			// Running total from the ground; the ground level itself stays at 0.
			decimal lastHeight = 0;
			for (int i = this.dgvLevels.Rows.Count - 1; i >= 0; i--)
			{
				// Converts a grid row to a level index: with four rows, row 3 is level 0 and row 0
				// is level 3.
				int levelIndex = this.dgvLevels.Rows.Count - 1 - i;
				// Reads the left bay's cell of the same level, so the grid must not have more rows
				// than that bay has cells.
				Cell cell = this.scaffolding.LeftBay.Cells.Values[levelIndex];

				DataGridViewCell valueCell = this.dgvLevels.Rows[i].Cells[this.dgcLevelHeight.Index];
				decimal value = 0;
				// An edited combo has not committed its value yet, so the pending pick is used
				// instead of the cell value.
				if (valueCell.IsInEditMode && selectedValue.HasValue)
				{
					value = (decimal) selectedValue.Value;
				}
				else if ((string) valueCell.Value != @"-" && !decimal.TryParse((string) valueCell.Value, out value))
				{
					throw new ApplicationException(string.Format("La valeur sélectionnée ({0}) ne peut pas être convertie en décimal.", valueCell.Value));
				}

				// Level 0 stays at key 0. Every higher level in every bay is re-keyed to the
				// running total, so all bays keep the same level heights.
				if (levelIndex != 0)
				{
					// Set Hauteur des niveaux.
					foreach (Bay bay in this.scaffolding.Bays)
					{
						// Example: rows top-down "-", 2 and a ground pick of 1.0 give lastHeight 1
						// at level 1 and 3 at level 2, so those cells are re-keyed to 1 and 3.
						Cell bayCell = bay.Cells.Values[levelIndex];
						if (bayCell.BoardZ.Meter != lastHeight)
						{
							// A sorted key cannot be changed in place, so the cell is removed and
							// re-added under its new height.
							bay.Cells.Remove(bayCell.BoardZ.Meter);
							bay.Cells.Add(lastHeight, bayCell);
						}
					}
				}
				// Accumulated after re-keying, so a level's key is the sum of the rows below it
				// and does not include its own height.
				lastHeight += value;
				// The label and Z columns are refreshed from the left bay's cell after the re-key.
				this.dgvLevels.Rows[i].Cells[this.dgcLevel.Index].Value = levelIndex == 0 ? Translate.FirstLedger : cell.BoardZ.Meter.ToString(ScaffoldingWizardForm.LEVEL_FORMAT);
				this.dgvLevels.Rows[i].Cells[this.dgcZ.Index].Value = (this.scaffolding.FirstLevelZ + cell.BoardZ).ToString();
			}
		}

		#endregion

		#region Events page 4
		// Met a jour la longueur cumulée sans modifier la donnée. (valeur éditée pas encore validée)

		private decimal UpdateCumulationLength(decimal selectedValue)
		{
			// Before Load has added the two rows there are no totals to show.
			if (this.dgvBays.Rows.Count < 2)
			{
				return decimal.Zero;
			}

			DataGridViewRow defaultRow = this.dgvBays.Rows[0];
			DataGridViewRow cumulRow = this.dgvBays.Rows[1];
			decimal sum = 0;
			// Column 0 is the label column and is skipped.
			for (int i = 1; i < this.dgvBays.Columns.Count; i++)
			{
				decimal val;
				DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell) defaultRow.Cells[i];
				// The cell being edited has not committed its value, so the caller's pending value
				// is used instead.
				if (cell.IsInEditMode)
				{
					val = selectedValue;
				}
				else
				{
					// Unparsable or empty cells count as 0, so the sum never throws.
					decimal.TryParse((string) cell.Value, out val);
				}
				sum += val;
				// Each column shows the total up to itself: widths 3, 2.5 and 3 give 3, 5.5 and
				// 8.5.
				cumulRow.Cells[i].Value = sum.ToString();
			}
			// The warning label appears only while the total exceeds the maximum length.
			this.lbScaffoldingExceeds.Visible = sum > scaffolding.Frontage.ScaffoldingMaxLength.Meter;
			// The final total lets wpLength_Close compare it with the maximum.
			return sum;
		}

		private void dgvBays_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// Detaches the handler before attaching it, because the grid reuses its editing combo
			// and would otherwise subscribe it once per edit.
			if (!(e.Control is ComboBox combo))
			{
				// Only combo editors get the handler; other editors are left untouched.
				return;
			}

		    // 'Subscribe' à l'événement SelectedIndexChanged
			// Sert à mettre a jour immediatement la longueur cumulée
			combo.SelectedIndexChanged -= this.cbCellLength_SelectedIndexChanged;
			combo.SelectedIndexChanged += this.cbCellLength_SelectedIndexChanged;
		}

		private void cbCellLength_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Se produit à chaque fois que l'utilisateur change une valeur.
			if (decimal.TryParse((string) ((ComboBox) sender).SelectedItem, out decimal val))
			{
				// The pending pick is passed in because the cell still holds its old value.
				this.UpdateCumulationLength(val);
			}
			// Any manual pick marks the lengths as custom, so GenerateBays stops overwriting them.
			this.customLengths = true;
		}

		private void btAddBay_Click(object sender, EventArgs e)
		{
			// If the façade is not yet covered, the new bay uses the largest standard width that
			// fits the remainder. For example, 10 m with 9 m covered adds the largest width of 1 m
			// or less. If no width fits, FindLast returns 0 and the default width is used.
			if (this.CumulativeLength < this.scaffolding.Frontage.Length.Meter)
			{
				// Read twice; each read throws if Load has not yet added the grid rows.
				decimal mod = this.scaffolding.Frontage.Length.Meter - this.CumulativeLength;
				decimal maille = Array.FindLast(Bay.widths, w => w <= mod);
				if (maille != decimal.Zero)
				{
					this.AddBayColumn(maille);
				}
				else
				{
					this.AddBayColumn();
				}
			}
			else
			{
				this.AddBayColumn();
			}
			// Refreshes totals so the new column's running total is filled in.
			this.UpdateCumulationLength(decimal.Zero);
		}

		/// <summary>
		/// Renumbers headers left to right after a removal: T1, T3, T4 become T1, T2, T3.
		/// </summary>
		private void UpdateBayNum()
		{
            for (int i = 1; i < this.dgvBays.Columns.Count; i++)
			{
				this.dgvBays.Columns[i].HeaderText = @"T" + i;
			}
		}

		private void btRemoveBays_Click(object sender, EventArgs e)
		{
			if (this.dgvBays.SelectedCells.Count == 0)
			{
				return;
			}

			// Only a selection that reaches a bay column counts as something to delete.
			bool somethingToRemove = false;
		    foreach (DataGridViewCell cell in dgvBays.SelectedCells)
		    {
		        if (cell.ColumnIndex > 0)
		        {
		            somethingToRemove = true;
		            break;
		        }
		    }

		    if (!somethingToRemove)
			{
				return;
			}

			// Nothing is removed unless the user confirms.
			if (MessageBox.Show(BrabeVexStrings.ConfirmBaysDelete, BrabeVexStrings.ConfirmBaysDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
			{
				return;
			}

		    // Removes each column that holds a selected cell. The row-label column 0 is never
		    // removed. Headers are renumbered T1..Tn afterwards.
		    foreach (DataGridViewCell cell in this.dgvBays.SelectedCells)
		    {
		        if (cell.ColumnIndex > 0)
		        {
		            this.dgvBays.Columns.RemoveAt(cell.ColumnIndex);
		        }
		    }
		    // Totals are rebuilt after renumbering, since the removed widths no longer count.
		    this.UpdateBayNum();
			this.UpdateCumulationLength(decimal.Zero);
		}

		#endregion

		#region Events pour la confirmation et le transfert au scaffolding

		/// <summary>
		/// Finishing early applies only what the current page owns. On the type page that is the
		/// type and guardrail. On the façade page it re-divides the length into 3 m bays only.
		/// Anywhere else it applies the length and height grids. A ClassNotSupportedException keeps
		/// the wizard open.
		/// </summary>
		private void wizard_CloseFromTerminate(object sender, CancelEventArgs e)
		{
			try
			{
				// On the type page only the type and guardrail are written to the model.
				if (this.wizard.Page == this.wpTypeAndRailing)
				{
					this.scaffolding.Type = this.equipmentTypeAndRailing.EquipmentType;
					this.scaffolding.GuardRailType = this.equipmentTypeAndRailing.GuardRailType;

				}
				else if (this.wizard.Page == this.wpFacade)
				{
					// Repartition des mailles de 3 uniquement. 
					// Ne change pas la repartition quand juste une propriété de la facade est changée.
					decimal[] result = Scaffolding.DivideLength(this.scaffolding.Frontage.ScaffoldingMaxLength.Meter, 3m);
					// The add branch is taken when the division has at least as many pieces as
					// there are bays. When it has exactly as many, bayToAdd is 0 and nothing is
					// added.
					if (result.Length > this.scaffolding.Bays.Count - 1)
					{
						// Example: five pieces and four bays add one bay.
						int bayToAdd = result.Length - this.scaffolding.Bays.Count;
						for (int i = 0; i < bayToAdd; i++)
						{
					        // Each new bay gets the level count derived from the façade height.
					        this.scaffolding.AddBay(Scaffolding.DivideHeight(this.scaffolding.Frontage.Height.Meter));
						}
					}
					else
					{
						// Example: three pieces and five bays remove the last two bays.
						int bayToRemove = this.scaffolding.Bays.Count - result.Length;
						for (int i = 0; i < bayToRemove; i++)
						{
							this.scaffolding.RemoveBayAt(this.scaffolding.Bays.Count - 1);
						}
					}
					// Indexes result by bay. This relies on the bay count now matching the
					// division length.
					for (int i = 0; i < this.scaffolding.Bays.Count; i++)
					{
						// Widths are written as metres taken from the division.
						this.scaffolding.Bays[i].Width = Welrotix.UnitsOfMeasure.Length.FromMeter(result[i]);
					}
				}
				else
				{
					// Length first, so bays added from the grid exist before the height step
					// resizes and re-keys every bay's cells.
					this.ApplyLengthPageChangesToScaffolding();
					this.ApplyHeightPageChangesToScaffolding();
				}
                // Runs whichever page was active, after the model changes above.
                scaffolding.PlaceAccessories(true);
			}
			catch (ClassNotSupportedException ex)
			{
				// A null message falls back to a generic French error text.
				Program.Messenger.Error(ex.Message ?? "Une erreur est survenue.");
				e.Cancel = true;		// Pour la page 3.
			}
		}

		#endregion

		/// <summary>
		/// A new façade height resets the level count and regenerates the level grid. Custom level
		/// heights are not kept.
		/// </summary>
		private void udFacadeHeight_Validated(object sender, EventArgs e)
		{
			this.scaffolding.Frontage.Height = Welrotix.UnitsOfMeasure.Length.FromMeter(((NumericUpDown) sender).Value);
			// The level count follows the new height; GenerateLevels then rebuilds the grid from
			// the model.
			this.scaffolding.LevelsCount = Scaffolding.DivideHeight(this.scaffolding.Frontage.Height.Meter);
			this.GenerateLevels();
		}

		private void wpLength_ShowFromNext(object sender, EventArgs e)
		{
			// The resource text is a format string. It is kept on the first show so that later
			// shows can reformat it with the current façade length.
			if (this.lengthInstruction == null)
			{
				this.lengthInstruction = this.lbLengthInstruction.Text;
			}
			// {0} in the resource text receives the façade length in metres.
			this.lbLengthInstruction.Text = string.Format(this.lengthInstruction, scaffolding.Frontage.Length.Meter);
		}

		/// <summary>
		/// Cells in the row-label column cannot stay selected.
		/// </summary>
		private void dgvBays_SelectionChanged(object sender, EventArgs e)
		{
            foreach (DataGridViewCell cell in dgvBays.SelectedCells)
            {
                if (cell.ColumnIndex == 0)
                {
                    cell.Selected = false;
                }
            }
			// Counted after the label-column cells have been deselected, so only bay cells enable
			// removal.
			this.btRemoveBays.Enabled = this.dgvBays.SelectedCells.Count > 0;
		}

		private void udLevelsNumber_Validated(object sender, EventArgs e)
		{
			// The cast truncates, so 3.7 becomes 3 levels.
			this.scaffolding.LevelsCount = (int) ((NumericUpDown) sender).Value;
		}

		private void wpSummary_CloseFromNext(object sender, PageEventArgs e)
		{
            // Finish places the accessories on the final model, as Terminate does.
            this.scaffolding.PlaceAccessories(true);
		}

		private void wpFacade_ShowFromNext(object sender, EventArgs e)
		{
			// Puts focus on the length box when the page is reached forward.
			this.udFacadeLength.Select();
		}

		private void udCylinderHeight_ValueChanged(object sender, EventArgs e)
		{
			// The up-down works in centimetres and is converted to a length here.
			this.scaffolding.Cylinder.Height = Welrotix.UnitsOfMeasure.Length.FromCentimeter(((NumericUpDown) sender).Value);
			// Grid heights are pushed into every bay before the top level height is read. During
			// Load this can run before GenerateLevels, while the level grid is empty and nothing
			// is re-keyed.
			this.UpdateLevelsAndHeightsFromGround();
			this.UpdateTopLevelHeight();
			// Manual level edits are kept. Otherwise the levels are regenerated from the model.
			if(!customHeights)
				this.GenerateLevels();
        }

		private void udSoleBoardHeight_ValueChanged(object sender, EventArgs e)
		{
			// Same sequence as the jack handler: write the model, re-key from the grid, refresh
			// the top height, and regenerate unless heights are custom.
			this.scaffolding.SoleBoardHeight = Welrotix.UnitsOfMeasure.Length.FromCentimeter(((NumericUpDown) sender).Value);
			this.UpdateLevelsAndHeightsFromGround();
			this.UpdateTopLevelHeight();
			if (!customHeights)
                this.GenerateLevels();
		}

		private void dgvLevels_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Handling the event keeps the grid from showing its default error dialog; the error
			// is only traced.
			Trace.WriteLine(e.Exception);
		}

		private void dgvLevels_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
            if (!(e.Control is ComboBox combo))
            {
                return;
            }

            // Subscribe à l'événement SelectedIndexChanged
            combo.SelectedIndexChanged -= this.cbLevelHeight_SelectedIndexChanged;
			// Detached first, for the same reason as in dgvBays_EditingControlShowing, so the
			// reused combo is subscribed once.
			combo.SelectedIndexChanged += this.cbLevelHeight_SelectedIndexChanged;
		}

		private void cbLevelHeight_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Se produit à chaque fois que l'utilisateur change une valeur.
			if (double.TryParse((string) ((ComboBox) sender).SelectedItem, out double val))
			{
				this.UpdateLevelsAndHeightsFromGround(val);
				this.UpdateTopLevelHeight();
			}
			// Marks the heights as custom, so jack and sole board changes no longer regenerate the
			// level grid.
			this.customHeights = true;
		}

		private void UpdateTopLevelHeight()
		{
			// Load removes this up-down's bounds, so any model value can be displayed.
			this.udTopLevelHeight.Value = this.scaffolding.TopLevelHeight.Meter;
		}

		#region Controle de la page hauteur
		/// <summary>
		/// Leaving the height page in either direction copies the grid into the model.
		/// </summary>
		private void wpHeight_CloseFromBack(object sender, PageEventArgs e)
		{
			this.ApplyHeightPageChangesToScaffolding();
		}

		/// <summary>
		/// A pending re-key of one cell: the bay, its old height key and its new one. Records are
		/// applied after enumeration ends.
		/// </summary>
		private struct RecordForAltitudeChange
		{
		    public Bay Bay { get; }

		    public decimal OldHeight { get; }

		    public decimal NewHeight { get; }

		    public RecordForAltitudeChange(Bay bay, decimal oldHeight, decimal newHeight)
			{
				// A null bay throws at once rather than when the record is applied.
				this.Bay = bay ?? throw new ArgumentNullException(@"bay");
				this.OldHeight = oldHeight;
				this.NewHeight = newHeight;
			}
		}

		/// <summary>
		/// Same as going back: the height grid is applied before the next page.
		/// </summary>
		private void wpHeight_CloseFromNext(object sender, PageEventArgs e)
		{
			this.ApplyHeightPageChangesToScaffolding();
		}
	    #endregion

		/// <summary>
		/// The up-down range is set from the new jack type before the value, so that a value
		/// outside the old range does not throw. The jack's height is read first: a range that
		/// clamps the old value raises ValueChanged, which writes the clamped value to the new jack.
		/// </summary>
		private void cbCylinders_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// The item's value is the jack object from CylinderTypeComboBoxItem.
			Cylinder selection = ((CylinderTypeComboBoxItem) ((ComboBox) sender).SelectedItem).value;
			decimal height = selection.Height.Centimeter;
			this.scaffolding.Cylinder = selection;
			this.udCylinderHeight.Minimum = selection.MinHeight.Centimeter;
			this.udCylinderHeight.Maximum = selection.MaxHeight.Centimeter;
			this.udCylinderHeight.Value = height;
			// Rebuilt here from a literal format, while Load formats the resource text instead.
			this.lbCylinderHeight.Text = string.Format(@"cm (de {0} à {1} cm)", selection.MinHeight.Centimeter, selection.MaxHeight.Centimeter);
		}

		/// <summary>
		/// Unchecking AMX1 means the other radio is checked, so the model switches to Custom.
		/// </summary>
		private void rbAmx1_CheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton) sender).Checked)
			{
				this.scaffolding.SoleBoardType = Scaffolding.SoleBoardTypes.AMX1;
				// Setting the up-down raises udSoleBoardHeight_ValueChanged when the value
				// differs, which writes it back and refreshes the levels.
				this.udSoleBoardHeight.Value = this.scaffolding.SoleBoardHeight.Centimeter;
			}
			else
			{
				this.scaffolding.SoleBoardType = Scaffolding.SoleBoardTypes.Custom;
			}
		}

		private void rbCustomSoleBoard_CheckedChanged(object sender, EventArgs e)
		{
            // The height box can be edited only for a custom sole board.
            this.udSoleBoardHeight.Enabled = ((RadioButton) sender).Checked;
		}

		private void UpdateWorkClassInfo()
		{
			var selection = (WorkClassComboBoxItem) this.cbWorkClass.SelectedItem;
			// Class 2 and 3 share one text, as do classes 4 and 5.
			switch (selection.Value)
			{
				case WorkClassEnum.Class1:
					this.lbWorkClassInfo.Text = BrabeVexStrings.WorkClass1Info;
					break;
				case WorkClassEnum.Class2:
				case WorkClassEnum.Class3:
					this.lbWorkClassInfo.Text = Translate.WorkClass23Info;
					break;
				case WorkClassEnum.Class4:
				case WorkClassEnum.Class5:
					this.lbWorkClassInfo.Text = Translate.WorkClass45Info;
					break;
				case WorkClassEnum.Class6:
					this.lbWorkClassInfo.Text = Translate.WorkClass6Info;
					break;
			}
			WorkClass wc = new WorkClass(selection.Value);
			// Adds a blank line, then the class's uniformly distributed load in daN/m².
			this.lbWorkClassInfo.Text += string.Format("\n\n{0}",
				string.Format(Translate.WorkClassUseLoad, wc.UniformlyDistributedLoad.DecaNewtonPerSquareMeter));
		}

		private void cbWorkClass_SelectionChangeCommitted(object sender, EventArgs e)
		{
			var selection = (WorkClassComboBoxItem)((ComboBox)sender).SelectedItem;
			// The model is updated first, so the width lists below are built for the new class;
			// the combos are refilled before any cell still showing 3 is switched to 2.5.
			this.scaffolding.WorkClass = selection.Value;
			this.UpdateWorkClassInfo();
			this.UpdateBayWidth();
			this.UpdateDGVValue();
		}

		/// <summary>
		/// The summary is display-only, so any selection is cleared at once.
		/// </summary>
		private void dgvSummary_SelectionChanged(object sender, EventArgs e)
		{
            foreach (object row in ((DataGridView) sender).SelectedRows)
            {
                ((DataGridViewRow)row).Selected = false;
            }
		}

		private void btDeleteLevels_Click(object sender, EventArgs e)
		{
			// Nothing selected means nothing to delete.
			if (this.dgvLevels.SelectedRows.Count == 0)
			{
				return;
			}

			// Selecting only the ground row does nothing.
			if (this.dgvLevels.SelectedRows.Count == 1 && this.dgvLevels.SelectedRows[0].Index == this.dgvLevels.Rows.Count - 1)
			{
				return;     // Ne peut pas supprimer le retour a terre.
			}

			if (MessageBox.Show(BrabeVexStrings.ConfirmLevelsDelete, BrabeVexStrings.ConfirmLevelsDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
				DialogResult.No)
			{
				return;
			}

			// Starts above the last row, so the ground level row is never removed even when it is
			// selected.
			for (int i = this.dgvLevels.Rows.Count - 2; i >= 0; i--)
			{
				if (this.dgvLevels.Rows[i].Selected)
				{
					this.dgvLevels.Rows.RemoveAt(i);
				}
			}
			// The grid is re-keyed, then each bay is trimmed from its highest cells down to the
			// grid's row count, and then the new top height is shown.
			this.UpdateLevelsAndHeightsFromGround();
			this.ApplyHeightPageChangesToScaffolding();
			this.UpdateTopLevelHeight();
		}

		private void dgvLevels_SelectionChanged(object sender, EventArgs e)
		{
			// The button stays disabled for an empty selection or for the ground row alone.
			if (this.dgvLevels.SelectedRows.Count == 0)
			{
				this.btDeleteLevels.Enabled = false;
				return;
			}

			if (this.dgvLevels.SelectedRows.Count == 1 && this.dgvLevels.SelectedRows[0].Index == this.dgvLevels.Rows.Count - 1)
			{
				this.btDeleteLevels.Enabled = false;
				return;
			}
			this.btDeleteLevels.Enabled = true;
		}

		/// <summary>
		/// Adds one level 2 m above each bay's current top. If any bay raises
		/// FloorTooHighException, the grid is left unchanged, although bays already extended keep
		/// their new cell.
		/// </summary>
		private void btAddLevel_Click(object sender, EventArgs e)
		{
            // Read before the loop and added to the new cell's height to give its absolute Z.
            decimal firstLvlZ = this.scaffolding.FirstLevelZ.Meter;
			Cell lastCell = null;
			try
			{
                foreach (Bay bay in this.scaffolding.Bays)
                {
                    // Each bay grows by one cell 2 m above its own top; lastCell ends up as the
                    // last bay's new cell.
                    lastCell = bay.AddCell(bay.TopCell.BoardZ.Meter + 2);
                }
            }
			catch (FloorTooHighException x)
			{
                Messages.Stop(x.Message);
				return;
			}
			if (lastCell != null)
			{
				var strIdx = lastCell.BoardZ.Meter.ToString(ScaffoldingWizardForm.LEVEL_FORMAT);
				var z = (lastCell.BoardZ + firstLvlZ).ToString();
				const string h = "-";
				// Inserted at row 0 because the grid lists levels top-first. A top at 4 m gives a
				// new row "+ 6.0 m" and the former top now shows 2.
				this.dgvLevels.Rows.Insert(0, strIdx, z, h);

				// Row 1 is the former top, which now shows its rise to the new level instead of
				// "-".
				this.dgvLevels.Rows[1].Cells[2].Value = (lastCell.BoardZ - lastCell.BottomCell.BoardZ).Meter.ToString();
			}
			// Refreshed only after a successful add; the catch returns earlier.
			this.UpdateTopLevelHeight();
		}

        private void udFacadeLength_Validated(object sender, EventArgs e)
        {
            decimal facadeLength = ((NumericUpDown)sender).Value;
            // Only the model changes here; the bays are re-divided when the façade page is left
            // forward.
            scaffolding.Frontage.Length = Welrotix.UnitsOfMeasure.Length.FromMeter(facadeLength);
        }

        #region Events page 6 pour les consoles
        private void cbConsoleFacade_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Each side's combo sets that side's consoles in the model, and the distance box is
            // then refreshed.
            scaffolding.SetConsoles(((ConsoleComboBoxItem)this.cbConsoleFacade.SelectedItem).value, Side.Frontage);
            this.UpdateConsoleUI();
        }

        private void cbConsoleLeft_SelectionChangeCommitted(object sender, EventArgs e)
        {
            scaffolding.SetConsoles(((ConsoleComboBoxItem)this.cbConsoleLeft.SelectedItem).value, Side.Left);
            this.UpdateConsoleUI();
        }

        private void cbConsoleStreet_SelectionChangeCommitted(object sender, EventArgs e)
        {
            scaffolding.SetConsoles(((ConsoleComboBoxItem)this.cbConsoleStreet.SelectedItem).value, Side.Street);
            this.UpdateConsoleUI();
        }

        private void cbConsoleRight_SelectionChangeCommitted(object sender, EventArgs e)
        {
            scaffolding.SetConsoles(((ConsoleComboBoxItem)this.cbConsoleRight.SelectedItem).value, Side.Right);
            this.UpdateConsoleUI();
        }

        #endregion

        private void wpFacade_CloseFromNext(object sender, PageEventArgs e)
        {
            // Re-divides the maximum length into bays of the selected width; it does nothing while
            // widths are custom.
            this.GenerateBays();
        }

        /// <summary>
        /// Load order matters. The bay width lists must exist before the grid rows and columns are
        /// added, and the two grid rows must exist before AddBayColumn writes into rows 0 and 1.
        /// </summary>
        private void ScaffoldingWizardForm_Load(object sender, EventArgs e)
        {
            #region Valeurs par défaut de la page 2 : Type de matériel et garde-corps
            // A new scaffolding has no type yet and keeps the control's own first choice.
            if (this.scaffolding.Type != EquipmentTypeEnum.None)
            {
                // Only a set type is copied; the guardrail type is copied always.
                this.equipmentTypeAndRailing.EquipmentType = this.scaffolding.Type;
            }
            this.equipmentTypeAndRailing.GuardRailType = this.scaffolding.GuardRailType;
            #endregion

            #region Valeurs par défaut de la page 3 : Facade
            // The resource text takes {0} as the minimum and {1} as the maximum.
            this.lbFacadeLength.Text = string.Format(this.lbFacadeLength.Text, LinearFrontage.MinLength, LinearFrontage.MAX_LENGTH);
            this.udFacadeLength.Minimum = LinearFrontage.MinLength;
            this.udFacadeLength.Maximum = LinearFrontage.MAX_LENGTH;
            // The range is set before the value, because NumericUpDown throws for a value outside
            // its range.
            this.udFacadeLength.Value = this.scaffolding.Frontage.Length.Meter;

            // The height floor is fixed at 3.4 m here, not taken from the model.
            this.lbFacadeHeight.Text = string.Format(this.lbFacadeHeight.Text, 3.4m, Frontage.MAX_HEIGHT);
            this.udFacadeHeight.Minimum = 3.4m;
            this.udFacadeHeight.Maximum = Frontage.MAX_HEIGHT;
            this.udFacadeHeight.Value = this.scaffolding.Frontage.Height.Meter;
            #endregion

            #region Valeurs par défaut de la page 4 : Longueur
            // At this point the bay grid has only its label column, so only the division combo is
            // filled.
            this.UpdateBayWidth();
			// Row 0 holds widths and row 1 running totals; both must exist before AddBayColumn.
			this.dgvBays.Rows.Add();
			this.dgvBays.Rows[0].Cells[0].Value = @"Longueur de maille";
			this.dgvBays.Rows.Add();
			this.dgvBays.Rows[1].Cells[0].Value = @"Longueur cumulée";
			// One grid column per model bay, each validated as a standard width.
			foreach (Bay bay in this.scaffolding.Bays)
			{
				this.AddBayColumn(bay.Width.Meter);
			}
			this.UpdateCumulationLength(decimal.Zero);
            #endregion

            #region Valeurs par défaut de la page 5 : Hauteur
            // Unbounded, so that any top level height from the model can be shown without
            // throwing.
            this.udTopLevelHeight.Minimum = decimal.MinValue;
            this.udTopLevelHeight.Maximum = decimal.MaxValue;
            this.udTopLevelHeight.Value = this.scaffolding.TopLevelHeight.Meter;
            // The range is set from the model's jack before its height, as on the façade page.
            CylinderTypeComboBoxItem.AddToComboBox(this.cbCylinders);
            CylinderTypeComboBoxItem.SelectValue(this.cbCylinders, this.scaffolding.Cylinder);
            this.udCylinderHeight.Minimum = this.scaffolding.Cylinder.MinHeight.Centimeter;
            this.udCylinderHeight.Maximum = this.scaffolding.Cylinder.MaxHeight.Centimeter;
            this.udCylinderHeight.Value = this.scaffolding.Cylinder.Height.Centimeter;
            this.lbCylinderHeight.Text = string.Format(this.lbCylinderHeight.Text, this.scaffolding.Cylinder.MinHeight.Centimeter, this.scaffolding.Cylinder.MaxHeight.Centimeter);

            // Setting both radios raises their CheckedChanged handlers, which write the sole board
            // type back to the model and enable or disable the height box.
            this.rbAmx1.Checked = this.scaffolding.SoleBoardType == Scaffolding.SoleBoardTypes.AMX1;
            this.rbCustomSoleBoard.Checked = this.scaffolding.SoleBoardType == Scaffolding.SoleBoardTypes.Custom;
            // The model's minimum is in metres and is converted to the up-down's centimetres.
            this.udSoleBoardHeight.Minimum = Welrotix.UnitsOfMeasure.Length.MeterToCentimeter(Scaffolding.CUSTOM_SOLE_BOARD_MIN_HEIGHT);
            // Built after the jack and sole board setup so the grid reflects their values.
            this.GenerateLevels();
            #endregion
            #region Valeurs par défaut de la page 6 : Consoles
            // All four console combos get the same item list.
            ConsoleComboBoxItem.FillComboBox(this.cbConsoleFacade);
            ConsoleComboBoxItem.FillComboBox(this.cbConsoleStreet);
            ConsoleComboBoxItem.FillComboBox(this.cbConsoleLeft);
            ConsoleComboBoxItem.FillComboBox(this.cbConsoleRight);
            this.UpdateConsoleUI();
            #endregion

            // Last, since it reads the model's work class and fills the info text.
            this.UpdateWorkClasses();
        }

		/// <summary>
		/// Refills the division combo with the standard widths of at least 1 m. Under Class 6 the 3
		/// m width is left out, and a left bay of 3 m preselects 2.5 m instead. If the preselected
		/// width is not in the list, the index is -1 and nothing is selected. It then refreshes
		/// every bay column's items.
		/// </summary>
		private void UpdateBayWidth()
		{
			// BeginUpdate holds repainting while the list is rebuilt.
			this.cbCellLengths.BeginUpdate();
			this.cbCellLengths.Items.Clear();
			decimal forcedAddedWidth = 3m;
			// Defaults to preselecting the left bay's own width.
			decimal newBayWidth = scaffolding.LeftBay.Width.Meter;
			for (int i = 0; i < Bay.widths.Length; i++)
			{
				// Under Class 6, 3 m is skipped and a 3 m left bay preselects 2.5 m.
				if (this.scaffolding.WorkClass == WorkClassEnum.Class6 && Bay.widths[i] == 3m)
				{
					forcedAddedWidth = 2.5m;
					if (scaffolding.LeftBay.Width.Meter == Bay.widths[i])
						newBayWidth = forcedAddedWidth;
				}
				else if (Bay.widths[i] >= 1)
				{
					this.cbCellLengths.Items.Add(Bay.widths[i]);
				}
			}
			// Items are boxed decimals and IndexOf compares by value, so 2.5 matches 2.50.
			this.cbCellLengths.SelectedIndex = this.cbCellLengths.Items.IndexOf(newBayWidth);
			this.cbCellLengths.EndUpdate();

            // A width cell left in edit mode would have its open list refilled, which throws.
            this.dgvBays.EndEdit();
            // Each bay column's combo is rebuilt so it follows the current work class.
            for (int i = 1; i < this.dgvBays.ColumnCount; i++)
            {
                ((DataGridViewComboBoxColumn) this.dgvBays.Columns[i]).Items.Clear();
                this.UpdateDGVBayWidthItems((DataGridViewComboBoxColumn)this.dgvBays.Columns[i]);
            }
		}

		/// <summary>
		/// Fills the class list, selects the model's class and shows its info text.
		/// </summary>
		private void UpdateWorkClasses()
		{
			WorkClassComboBoxItem.FillComboBox(this.cbWorkClass);
			WorkClassComboBoxItem.SelectValue(this.cbWorkClass, this.scaffolding.WorkClass);
			this.UpdateWorkClassInfo();
		}

        private void wpTypeAndRailing_CloseFromNext(object sender, PageEventArgs e)
        {
		    // The type and guardrail are written when leaving forward.
		    try
		    {
		        this.scaffolding.Type = this.equipmentTypeAndRailing.EquipmentType;
		        this.scaffolding.GuardRailType = this.equipmentTypeAndRailing.GuardRailType;
		    }
		    catch (ClassNotSupportedException ex)
		    {
                // The error is shown, but this handler does not stop the page change.
                Program.Messenger.Error(ex.Message ?? "Une erreur est survenue.");
            }
		}

		/// <summary>
		/// Indique si l'échafaudage correspond à une classe 6 ou non.
		/// NOTE : En théorie, l'utilisateur ne peut pas sélectionner la classe 6 lorsque IsEnabledClass6 retourne false.
		/// </summary>
		private bool IsEnabledClass6
		{
			get
			{
				// MetrixH never allows Class 6.
				if (this.equipmentTypeAndRailing.EquipmentType == EquipmentTypeEnum.MetrixH)
				{
					return false;
				}
			    // Otherwise every bay must be 3 m wide; a scaffolding with no bays returns true.
			    foreach (Bay bay in this.scaffolding.Bays)
			    {
			        if (bay.Width.Meter != 3m)
			        {
			            return false;
			        }
			    }
			    return true;
			}
		}

        private void wpSummary_CloseFromBack(object sender, PageEventArgs e)
        {
            // Restores the Next and Terminate buttons hidden by wpSummary_ShowFromNext.
            wizard.NextEnabled = true;
            wizard.btTerminate.Visible = true;
        }

        /// <summary>
        /// Shared by Back and Next. The user is only warned about an over-length layout, and it is
        /// still applied.
        /// </summary>
        private void wpLength_Close(object sender, PageEventArgs e)
        {
            if (this.UpdateCumulationLength(decimal.Zero) > this.scaffolding.Frontage.ScaffoldingMaxLength.Meter)  // Comparaison peut être false si la valeur à la longueur maximale.
            {
                MessageBox.Show(BrabeVexStrings.ScaffoldingTooLong, BrabeVexStrings.ScaffoldingTooLongTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Applied whether or not the warning was shown.
            this.ApplyLengthPageChangesToScaffolding();
        }

        /// <summary>
        /// Resizes every bay's cell list to the level grid's row count, then re-keys each cell by
        /// cumulative height. The grid lists levels top-down, so the grid row for level L is Count
        /// - L - 1. Re-keying is collected first and applied afterwards, because the sorted cell
        /// collection cannot be changed while it is being enumerated.
        /// </summary>
        private void ApplyHeightPageChangesToScaffolding()
        {
            // Removes from the end of each bay's sorted cells, so the highest levels go first:
            // five cells and three rows drop the top two.
            if (scaffolding.LeftBay.Cells.Count > this.dgvLevels.Rows.Count)
            {
                int cellToRemove = scaffolding.LeftBay.Cells.Count - this.dgvLevels.Rows.Count;
                for (int i = 0; i < cellToRemove; i++)
                {
                    foreach (Bay bay in this.scaffolding.Bays)
                    {
                        bay.Cells.RemoveAt(bay.Cells.Count - 1);
                    }
                }
            }
            else if (this.dgvLevels.Rows.Count > scaffolding.LeftBay.Cells.Count)
            {
                // The number of new cells is taken from the left bay and applied to every bay.
                int cellToCreate = this.dgvLevels.Rows.Count - scaffolding.LeftBay.Cells.Count;
                for (int i = 0; i < cellToCreate; i++)
                {
                    foreach (Bay bay in this.scaffolding.Bays)
                    {
                        // New cells are keyed at 0, 2, 4 m and so on. A key that already exists is
                        // skipped, so a bay can end up with fewer cells than the grid has rows.
                        decimal key = i * 2m;
                        if (!bay.Cells.ContainsKey(key))
                        {
                            bay.AddCell(key);
                        }
                    }
                }
            }

            // On refait les hauteurs de chaque travée.
            List<RecordForAltitudeChange> heightsToChange = new List<RecordForAltitudeChange>();
            foreach (Bay bay in this.scaffolding.Bays)
            {
                // Running height from the ground; the first cell should sit at 0.
                decimal lastCellHeight = 0;
                foreach (Cell cell in bay.Cells.Values)
                {
                    // Maps the cell's level to its grid row. The grid shows the top level first
                    // and the ground level last.
                    int cellIdx = bay.Cells.Count - cell.Level - 1;
                    // Rows showing "-" do not parse and are skipped.
                    if (decimal.TryParse((string) this.dgvLevels.Rows[cellIdx].Cells[this.dgcLevelHeight.Index].Value, out decimal val))
                    {
                        // Only cells whose stored height differs from the running total are
                        // recorded. With level heights 2 and 1.5, the cells sit at 0, 2 and 3.5.
                        if (lastCellHeight != cell.BoardZ.Meter)
                        {
                            // The new key is the sum of the rises below the cell, not counting its
                            // own.
                            heightsToChange.Add(new RecordForAltitudeChange(bay, cell.BoardZ.Meter, lastCellHeight));
                        }
                        // Accumulated after the check, so each cell's height excludes its own
                        // rise.
                        lastCellHeight += val;
                    }
                }
            }

            foreach (RecordForAltitudeChange pair in heightsToChange)
            {
                // The cell is fetched before its old key is removed.
                var cell = pair.Bay.Cells[pair.OldHeight];
                pair.Bay.Cells.Remove(pair.OldHeight);

                // If another cell already owns the new key, the moved cell is dropped rather than
                // overwriting it.
                if (!pair.Bay.Cells.ContainsKey(pair.NewHeight))
                    pair.Bay.Cells.Add(pair.NewHeight, cell);
            }
        }

        /// <summary>
        /// Makes the bay count match the grid's column count and copies each column's width. New
        /// bays get the level count derived from the façade height.
        /// </summary>
        private void ApplyLengthPageChangesToScaffolding()
        {
            DataGridViewRow defaultRow = this.dgvBays.Rows[0];
            // Column 0 is the label column, so the bay count is one less than the column count.
            int bayNum = this.dgvBays.Columns.Count - 1;
            // New bays get the level count derived from the façade height.
            int levelsCount = Scaffolding.DivideHeight(scaffolding.Frontage.Height.Meter);

            if (this.scaffolding.Bays.Count > bayNum)
            {
                // Extra bays are removed from the end, matching columns removed from the right.
                int bayToRemove = this.scaffolding.Bays.Count - bayNum;
                for (int i = 0; i < bayToRemove; i++)
                {
                    this.scaffolding.RemoveBayAt(this.scaffolding.Bays.Count - 1);
                }
            }
            else if (this.scaffolding.Bays.Count < bayNum)
            {
                // One bay is added here; the loop below adds any that are still missing. Two bays
                // and four bay columns add one here and one in the loop.
                this.scaffolding.AddBay(levelsCount);
            }
            
            // Changer la longueur des travées.
            for (int i = 1; i < this.dgvBays.Columns.Count; i++)
            {
                int bayIdx = i - 1;
                if (bayIdx > this.scaffolding.Bays.Count - 1)
                {
                    this.scaffolding.AddBay(levelsCount);
                }
                // The cell holds a width string; the conversion uses the current culture, as the
                // ToString that wrote it did.
                this.scaffolding.Bays[bayIdx].Width = Welrotix.UnitsOfMeasure.Length.FromMeter(System.Convert.ToDecimal(defaultRow.Cells[i].Value));
            }

        }

        private void wpWorkClass_CloseFromNext(object sender, PageEventArgs e)
        {
		    // The chosen class is committed when leaving the first page forward.
		    this.scaffolding.WorkClass = ((WorkClassComboBoxItem)this.cbWorkClass.SelectedItem).Value;
        }

        private void wpTypeAndRailing_ShowFromNext(object sender, EventArgs e)
        {
            // The control is given the model's work class before the page is shown.
            this.equipmentTypeAndRailing.WorkClass = this.scaffolding.WorkClass;
        }

        /// <summary>
        /// Handling the event keeps the bay grid from showing its default error dialog.
        /// </summary>
        private void dgvBays_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
    }
	#endregion
}
