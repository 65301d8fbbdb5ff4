/*
 * Shows the catalog dataset in a sorted, filterable, read-only grid, with a 3D preview and the
 * details of the selected item, and imports or exports the catalog as an Excel workbook. Load
 * binds Program.Catalog to the grid through bsCatalog. Typing in the two search boxes rebuilds
 * bsCatalog.Filter, and a change of selection calls ShowPreview, which fills the detail labels and
 * loads the item's .wpt model into the view. The view only gets a display list once Shown has
 * called Init. Import and export both run between LockAndResetUIBeforeImportExportOperation and
 * RestoreUIStateAfterImportExportOperation, which share the progress bar and the two buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Equin.ApplicationFramework;
using SpreadsheetLight;
using Welrotix.Lib;

using BrabeVex.Exceptions;

using WptFileSlimDxLoader = BrabeVex.GraphicsSystem.SlimDX.IO.WptFileSlimDxLoader;
using BrabeVex.GraphicsSystem.Control;

namespace BrabeVex
{
	/// <summary>
	/// Description résumée de CatalogForm.
	/// </summary>
	public class CatalogForm : Form
	{
		/// <summary>
		/// Sits between Program.Catalog and the grid and holds the sort and filter; its Count is
		/// the number of visible rows that UpdateCount reports.
		/// </summary>
		private System.Windows.Forms.BindingSource bsCatalog;
		private System.Windows.Forms.Button btImport;
		/// <summary>
		/// Container that owns bsCatalog; Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcvPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgcvPriceForRent;
		private System.Windows.Forms.DataGridView dgvCatalog;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcName;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvcWeight;
		private System.Windows.Forms.GroupBox gbCatalog;
		private System.Windows.Forms.GroupBox gbDetails;
		private System.Windows.Forms.GroupBox gbPreview;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lbDescription;
		private System.Windows.Forms.Label lbDescriptionValue;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbNameValue;
		private System.Windows.Forms.Label lbPreviewLoadError;
		private System.Windows.Forms.Label lbPrice;
		private System.Windows.Forms.Label lbPriceForRent;
		private System.Windows.Forms.Label lbPriceForRentValue;
		private System.Windows.Forms.Label lbPriceValue;
		private System.Windows.Forms.Label lbShortDescription;
		private System.Windows.Forms.Label lbShortDescriptionValue;
		private System.Windows.Forms.Label lbWeight;
		private System.Windows.Forms.Label lbWeightValue;
		/// <summary>
		/// Shared by import and export; Maximum is reset before each run, and the bar is hidden
		/// again afterwards.
		/// </summary>
		private System.Windows.Forms.ProgressBar pgImportExport;
		private System.Windows.Forms.TextBox tbDescription;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.ToolStrip toolbar;
		private System.Windows.Forms.ToolStripButton tsbOrbit;
		private System.Windows.Forms.ToolStripButton tsbPan;
		private System.Windows.Forms.ToolStripButton tsbZoomExtents;
		private System.Windows.Forms.ToolStripButton tsbZoomRealTime;
		/// <summary>
		/// Its DisplayList is null until Init runs in CatalogForm_Shown, and ShowPreview checks for
		/// that.
		/// </summary>
		private GraphicsSystem.Control.View view;
		private Label lbElementsCount;
        private Button btExport;
		/// <summary>
		/// Keeps the last computed model path between selections rather than being cleared each
		/// time.
		/// </summary>
		private String wptFileName;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True only on an explicit Dispose call; the components container is released then and
			// not on the finalizer path.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class releases the window handle and the child controls.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalogForm));
			lbWeight = new Label();
			lbPrice = new Label();
			lbDescription = new Label();
			tbName = new TextBox();
			label6 = new Label();
			lbShortDescription = new Label();
			gbCatalog = new GroupBox();
			dgvCatalog = new DataGridView();
			dgvcName = new DataGridViewTextBoxColumn();
			dgvcDescription = new DataGridViewTextBoxColumn();
			dgvcWeight = new DataGridViewTextBoxColumn();
			dgcvPrice = new DataGridViewTextBoxColumn();
			dgcvPriceForRent = new DataGridViewTextBoxColumn();
			bsCatalog = new BindingSource(components);
			tbDescription = new TextBox();
			label2 = new Label();
			gbPreview = new GroupBox();
			toolbar = new ToolStrip();
			tsbPan = new ToolStripButton();
			tsbOrbit = new ToolStripButton();
			tsbZoomRealTime = new ToolStripButton();
			tsbZoomExtents = new ToolStripButton();
			lbPreviewLoadError = new Label();
			view = new GraphicsSystem.Control.View();
			lbName = new Label();
			gbDetails = new GroupBox();
			lbPriceForRentValue = new Label();
			lbPriceForRent = new Label();
			lbDescriptionValue = new Label();
			lbShortDescriptionValue = new Label();
			lbPriceValue = new Label();
			lbWeightValue = new Label();
			lbNameValue = new Label();
			btImport = new Button();
			pgImportExport = new ProgressBar();
			lbElementsCount = new Label();
			btExport = new Button();
			gbCatalog.SuspendLayout();
			((ISupportInitialize)(dgvCatalog)).BeginInit();
			((ISupportInitialize)(bsCatalog)).BeginInit();
			gbPreview.SuspendLayout();
			toolbar.SuspendLayout();
			gbDetails.SuspendLayout();
			SuspendLayout();
			// 
			// lbWeight
			// 
			lbWeight.AutoSize = true;
			lbWeight.Location = new Point(13, 199);
			lbWeight.Name = "lbWeight";
			lbWeight.Size = new Size(33, 13);
			lbWeight.TabIndex = 3;
			lbWeight.Text = "&Poids";
			lbWeight.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lbPrice
			// 
			lbPrice.AutoSize = true;
			lbPrice.Location = new Point(156, 199);
			lbPrice.Name = "lbPrice";
			lbPrice.Size = new Size(24, 13);
			lbPrice.TabIndex = 3;
			lbPrice.Text = "P&rix";
			// 
			// lbDescription
			// 
			lbDescription.AutoSize = true;
			lbDescription.Location = new Point(11, 114);
			lbDescription.Name = "lbDescription";
			lbDescription.Size = new Size(109, 13);
			lbDescription.TabIndex = 3;
			lbDescription.Text = "D&ésignation complète";
			// 
			// tbName
			// 
			tbName.Location = new Point(42, 27);
			tbName.Name = "tbName";
			tbName.Size = new Size(130, 20);
			tbName.TabIndex = 6;
			tbName.KeyDown += tbName_KeyDown;
			tbName.KeyUp += tbName_KeyUp;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(7, 30);
			label6.Name = "label6";
			label6.Size = new Size(29, 13);
			label6.TabIndex = 0;
			label6.Text = "&Nom";
			// 
			// lbShortDescription
			// 
			lbShortDescription.AutoSize = true;
			lbShortDescription.Location = new Point(11, 46);
			lbShortDescription.Name = "lbShortDescription";
			lbShortDescription.Size = new Size(96, 13);
			lbShortDescription.TabIndex = 3;
			lbShortDescription.Text = "&Désignation courte";
			lbShortDescription.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbCatalog
			// 
			gbCatalog.Controls.Add(dgvCatalog);
			gbCatalog.Controls.Add(label6);
			gbCatalog.Controls.Add(tbDescription);
			gbCatalog.Controls.Add(tbName);
			gbCatalog.Controls.Add(label2);
			gbCatalog.Location = new Point(10, 10);
			gbCatalog.Name = "gbCatalog";
			gbCatalog.Padding = new Padding(10);
			gbCatalog.Size = new Size(498, 545);
			gbCatalog.TabIndex = 14;
			gbCatalog.TabStop = false;
			gbCatalog.Text = "Liste des éléments";
			// 
			// dgvCatalog
			// 
			dgvCatalog.AllowUserToAddRows = false;
			dgvCatalog.AllowUserToDeleteRows = false;
			dgvCatalog.AllowUserToResizeRows = false;
			dgvCatalog.AutoGenerateColumns = false;
			dgvCatalog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dgvCatalog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvCatalog.Columns.AddRange(new DataGridViewColumn[] { dgvcName, dgvcDescription, dgvcWeight, dgcvPrice, dgcvPriceForRent });
			dgvCatalog.Location = new Point(10, 58);
			dgvCatalog.MultiSelect = false;
			dgvCatalog.Name = "dgvCatalog";
			dgvCatalog.ReadOnly = true;
			dgvCatalog.RowHeadersVisible = false;
			dgvCatalog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvCatalog.Size = new Size(475, 474);
			dgvCatalog.TabIndex = 14;
			dgvCatalog.DataError += dgvCatalog_DataError;
			dgvCatalog.SelectionChanged += dgvCatalog_SelectionChanged;
			// 
			// dgvcName
			// 
			dgvcName.DataPropertyName = "name";
			dgvcName.FillWeight = 50F;
			dgvcName.HeaderText = "Nom";
			dgvcName.Name = "dgvcName";
			dgvcName.ReadOnly = true;
			// 
			// dgvcDescription
			// 
			dgvcDescription.DataPropertyName = "shortDescription";
			dgvcDescription.FillWeight = 250F;
			dgvcDescription.HeaderText = "Désignation";
			dgvcDescription.Name = "dgvcDescription";
			dgvcDescription.ReadOnly = true;
			// 
			// dgvcWeight
			// 
			dgvcWeight.DataPropertyName = "weight";
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle1.Format = "0.##\\ kg";
			dgvcWeight.DefaultCellStyle = dataGridViewCellStyle1;
			dgvcWeight.FillWeight = 60F;
			dgvcWeight.HeaderText = "Poids";
			dgvcWeight.Name = "dgvcWeight";
			dgvcWeight.ReadOnly = true;
			// 
			// dgcvPrice
			// 
			dgcvPrice.DataPropertyName = "price";
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.Format = "C2";
			dataGridViewCellStyle2.NullValue = null;
			dgcvPrice.DefaultCellStyle = dataGridViewCellStyle2;
			dgcvPrice.FillWeight = 60F;
			dgcvPrice.HeaderText = "Prix";
			dgcvPrice.Name = "dgcvPrice";
			dgcvPrice.ReadOnly = true;
			// 
			// dgcvPriceForRent
			// 
			dgcvPriceForRent.DataPropertyName = "priceForRent";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.Format = "C2";
			dgcvPriceForRent.DefaultCellStyle = dataGridViewCellStyle3;
			dgcvPriceForRent.FillWeight = 60F;
			dgcvPriceForRent.HeaderText = "Prix de location";
			dgcvPriceForRent.Name = "dgcvPriceForRent";
			dgcvPriceForRent.ReadOnly = true;
			dgcvPriceForRent.Visible = false;
			// 
			// bsCatalog
			// 
			bsCatalog.DataMember = "Catalog";
			// 
			// tbDescription
			// 
			tbDescription.Location = new Point(244, 27);
			tbDescription.Name = "tbDescription";
			tbDescription.Size = new Size(241, 20);
			tbDescription.TabIndex = 12;
			tbDescription.KeyDown += tbDescription_KeyDown;
			tbDescription.KeyUp += tbDescription_KeyUp;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(178, 29);
			label2.Name = "label2";
			label2.Size = new Size(60, 13);
			label2.TabIndex = 11;
			label2.Text = "Description";
			// 
			// gbPreview
			// 
			gbPreview.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			gbPreview.Controls.Add(toolbar);
			gbPreview.Controls.Add(lbPreviewLoadError);
			gbPreview.Controls.Add(view);
			gbPreview.Location = new Point(514, 12);
			gbPreview.Name = "gbPreview";
			gbPreview.Size = new Size(428, 318);
			gbPreview.TabIndex = 15;
			gbPreview.TabStop = false;
			gbPreview.Text = "Aperçu";
			// 
			// toolbar
			// 
			toolbar.Dock = DockStyle.None;
			toolbar.GripStyle = ToolStripGripStyle.Hidden;
			toolbar.Items.AddRange(new ToolStripItem[] { tsbPan, tsbOrbit, tsbZoomRealTime, tsbZoomExtents });
			toolbar.Location = new Point(7, 20);
			toolbar.Name = "toolbar";
			toolbar.RenderMode = ToolStripRenderMode.System;
			toolbar.Size = new Size(131, 35);
			toolbar.TabIndex = 27;
			toolbar.Text = "toolStrip1";
			// 
			// tsbPan
			// 
			tsbPan.Checked = true;
			tsbPan.CheckOnClick = true;
			tsbPan.CheckState = CheckState.Checked;
			tsbPan.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbPan.Image = Properties.Resources.Pan28;
			tsbPan.ImageScaling = ToolStripItemImageScaling.None;
			tsbPan.ImageTransparentColor = Color.Magenta;
			tsbPan.Name = "tsbPan";
			tsbPan.Size = new Size(32, 32);
			tsbPan.Text = "Panoramique";
			tsbPan.Click += tsbMode_Click;
			// 
			// tsbOrbit
			// 
			tsbOrbit.CheckOnClick = true;
			tsbOrbit.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbOrbit.Image = Properties.Resources.Rotate28;
			tsbOrbit.ImageScaling = ToolStripItemImageScaling.None;
			tsbOrbit.ImageTransparentColor = Color.Magenta;
			tsbOrbit.Name = "tsbOrbit";
			tsbOrbit.Size = new Size(32, 32);
			tsbOrbit.Text = "Rotation";
			tsbOrbit.Click += tsbMode_Click;
			// 
			// tsbZoomRealTime
			// 
			tsbZoomRealTime.CheckOnClick = true;
			tsbZoomRealTime.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbZoomRealTime.Image = Properties.Resources.Zoom28;
			tsbZoomRealTime.ImageScaling = ToolStripItemImageScaling.None;
			tsbZoomRealTime.ImageTransparentColor = Color.Magenta;
			tsbZoomRealTime.Name = "tsbZoomRealTime";
			tsbZoomRealTime.Size = new Size(32, 32);
			tsbZoomRealTime.Text = "Zoom";
			tsbZoomRealTime.Click += tsbMode_Click;
			// 
			// tsbZoomExtents
			// 
			tsbZoomExtents.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsbZoomExtents.Image = Properties.Resources.ZoomExtents28;
			tsbZoomExtents.ImageScaling = ToolStripItemImageScaling.None;
			tsbZoomExtents.ImageTransparentColor = Color.Magenta;
			tsbZoomExtents.Name = "tsbZoomExtents";
			tsbZoomExtents.Size = new Size(32, 32);
			tsbZoomExtents.Text = "Zoom étendu";
			tsbZoomExtents.Click += tsbZoomExtents_Click;
			// 
			// lbPreviewLoadError
			// 
			lbPreviewLoadError.Location = new Point(16, 71);
			lbPreviewLoadError.Name = "lbPreviewLoadError";
			lbPreviewLoadError.Size = new Size(394, 233);
			lbPreviewLoadError.TabIndex = 26;
			lbPreviewLoadError.Text = "Aperçu non disponible";
			lbPreviewLoadError.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// view
			// 
			view.BackColor = SystemColors.AppWorkspace;
			view.CameraDistance = 1F;
			view.Location = new Point(6, 60);
			view.MouseMode = MouseMode.Pan;
			view.Name = "view";
			view.Perspective = false;
			view.Size = new Size(416, 252);
			view.TabIndex = 25;
			view.Zoom = 1F;
			// 
			// lbName
			// 
			lbName.AutoSize = true;
			lbName.Location = new Point(11, 23);
			lbName.Name = "lbName";
			lbName.Size = new Size(29, 13);
			lbName.TabIndex = 16;
			lbName.Text = "&Nom";
			lbName.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbDetails
			// 
			gbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			gbDetails.Controls.Add(lbPriceForRentValue);
			gbDetails.Controls.Add(lbPriceForRent);
			gbDetails.Controls.Add(lbDescriptionValue);
			gbDetails.Controls.Add(lbShortDescriptionValue);
			gbDetails.Controls.Add(lbPriceValue);
			gbDetails.Controls.Add(lbWeightValue);
			gbDetails.Controls.Add(lbNameValue);
			gbDetails.Controls.Add(lbDescription);
			gbDetails.Controls.Add(lbName);
			gbDetails.Controls.Add(lbShortDescription);
			gbDetails.Controls.Add(lbPrice);
			gbDetails.Controls.Add(lbWeight);
			gbDetails.Location = new Point(514, 336);
			gbDetails.Name = "gbDetails";
			gbDetails.Size = new Size(428, 217);
			gbDetails.TabIndex = 17;
			gbDetails.TabStop = false;
			gbDetails.Text = "&Informations détaillées";
			// 
			// lbPriceForRentValue
			// 
			lbPriceForRentValue.AutoSize = true;
			lbPriceForRentValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbPriceForRentValue.ForeColor = Color.Navy;
			lbPriceForRentValue.Location = new Point(384, 199);
			lbPriceForRentValue.Name = "lbPriceForRentValue";
			lbPriceForRentValue.Size = new Size(23, 13);
			lbPriceForRentValue.TabIndex = 23;
			lbPriceForRentValue.Text = "ND";
			// 
			// lbPriceForRent
			// 
			lbPriceForRent.AutoSize = true;
			lbPriceForRent.Location = new Point(299, 199);
			lbPriceForRent.Name = "lbPriceForRent";
			lbPriceForRent.Size = new Size(79, 13);
			lbPriceForRent.TabIndex = 22;
			lbPriceForRent.Text = "P&rix de location";
			// 
			// lbDescriptionValue
			// 
			lbDescriptionValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbDescriptionValue.ForeColor = Color.Navy;
			lbDescriptionValue.Location = new Point(11, 138);
			lbDescriptionValue.Name = "lbDescriptionValue";
			lbDescriptionValue.Size = new Size(411, 52);
			lbDescriptionValue.TabIndex = 21;
			lbDescriptionValue.Text = "description";
			// 
			// lbShortDescriptionValue
			// 
			lbShortDescriptionValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbShortDescriptionValue.ForeColor = Color.Navy;
			lbShortDescriptionValue.Location = new Point(11, 69);
			lbShortDescriptionValue.Name = "lbShortDescriptionValue";
			lbShortDescriptionValue.Size = new Size(411, 45);
			lbShortDescriptionValue.TabIndex = 20;
			lbShortDescriptionValue.Text = "shortDescription";
			// 
			// lbPriceValue
			// 
			lbPriceValue.AutoSize = true;
			lbPriceValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbPriceValue.ForeColor = Color.Navy;
			lbPriceValue.Location = new Point(186, 199);
			lbPriceValue.Name = "lbPriceValue";
			lbPriceValue.Size = new Size(30, 13);
			lbPriceValue.TabIndex = 19;
			lbPriceValue.Text = "price";
			// 
			// lbWeightValue
			// 
			lbWeightValue.AutoSize = true;
			lbWeightValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbWeightValue.ForeColor = Color.Navy;
			lbWeightValue.Location = new Point(56, 199);
			lbWeightValue.Name = "lbWeightValue";
			lbWeightValue.Size = new Size(38, 13);
			lbWeightValue.TabIndex = 18;
			lbWeightValue.Text = "weight";
			// 
			// lbNameValue
			// 
			lbNameValue.AutoSize = true;
			lbNameValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbNameValue.ForeColor = Color.Navy;
			lbNameValue.Location = new Point(47, 23);
			lbNameValue.Name = "lbNameValue";
			lbNameValue.Size = new Size(33, 13);
			lbNameValue.TabIndex = 17;
			lbNameValue.Text = "name";
			// 
			// btImport
			// 
			btImport.Location = new Point(10, 562);
			btImport.Name = "btImport";
			btImport.Size = new Size(75, 23);
			btImport.TabIndex = 18;
			btImport.Text = "&Importer...";
			btImport.UseVisualStyleBackColor = true;
			btImport.Click += btImport_Click;
			// 
			// pgImportExport
			// 
			pgImportExport.Location = new Point(213, 562);
			pgImportExport.Name = "pgImportExport";
			pgImportExport.Size = new Size(295, 23);
			pgImportExport.Style = ProgressBarStyle.Marquee;
			pgImportExport.TabIndex = 19;
			pgImportExport.Visible = false;
			// 
			// lbElementsCount
			// 
			lbElementsCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lbElementsCount.AutoSize = true;
			lbElementsCount.ForeColor = SystemColors.GrayText;
			lbElementsCount.Location = new Point(870, 569);
			lbElementsCount.Name = "lbElementsCount";
			lbElementsCount.Size = new Size(72, 13);
			lbElementsCount.TabIndex = 20;
			lbElementsCount.Text = "{0} élément(s)";
			lbElementsCount.TextAlign = ContentAlignment.TopRight;
			// 
			// btExport
			// 
			btExport.Location = new Point(91, 562);
			btExport.Name = "btExport";
			btExport.Size = new Size(75, 23);
			btExport.TabIndex = 21;
			btExport.Text = "&Exporter...";
			btExport.UseVisualStyleBackColor = true;
			btExport.Click += btExport_Click;
			// 
			// CatalogForm
			// 
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(954, 591);
			Controls.Add(btExport);
			Controls.Add(lbElementsCount);
			Controls.Add(pgImportExport);
			Controls.Add(btImport);
			Controls.Add(gbDetails);
			Controls.Add(gbPreview);
			Controls.Add(gbCatalog);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CatalogForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Catalogue";
			Activated += CatalogForm_Activated;
			Load += CatalogForm_Load;
			Shown += CatalogForm_Shown;
			gbCatalog.ResumeLayout(false);
			gbCatalog.PerformLayout();
			((ISupportInitialize)(dgvCatalog)).EndInit();
			((ISupportInitialize)(bsCatalog)).EndInit();
			gbPreview.ResumeLayout(false);
			gbPreview.PerformLayout();
			toolbar.ResumeLayout(false);
			toolbar.PerformLayout();
			gbDetails.ResumeLayout(false);
			gbDetails.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		/// <summary>
		/// InitializeComponent must run first, because every control field is null until then and
		/// all event handlers are wired there.
		/// </summary>
		public CatalogForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Runs each time the dialog becomes active, so typing goes straight to the name filter.
		/// </summary>
		private void CatalogForm_Activated(object sender, EventArgs e)
		{
			tbName.Focus();
		}

		private void CatalogForm_Load(object sender, EventArgs e)
		{
			// executed before form is shown
			bsCatalog.DataSource = Program.Catalog;
			// Sorting uses the DataView column name, which must match the dataset's "name" column.
			bsCatalog.Sort = "name ASC";
			// The grid is bound after the sort is set; AutoGenerateColumns is false, so only the
			// five designer columns appear, matched by their DataPropertyName.
			dgvCatalog.DataSource = bsCatalog;
			// The count label is filled as soon as the data is bound, before the form first
			// appears.
			UpdateCount();
		}

		/// <summary>
		/// French wording has distinct text for zero and one items; other counts use the plural
		/// format.
		/// </summary>
		private void UpdateCount()
		{
            String text;
			// Counts rows through the binding source, so after filtering only visible rows count;
			// for example, 3 matches give "3 éléments".
			switch (bsCatalog.Count)
			{
				case 0:
					text = "Aucun élément";
					break;
				case 1:
					text = "Un élément";
					break;
				default:
					text = String.Format("{0} éléments", bsCatalog.Count);
					break;
			}
			lbElementsCount.Text = text;
		}
		/// <summary>
		/// View initialisation is deferred to Shown, once the control has a window; failure is
		/// reported but the form stays open.
		/// </summary>
		private void CatalogForm_Shown(object sender, EventArgs e)
		{
			if (view != null)
			{
				try
				{
					// Creates the device with the saved vertex-processing setting; from then on
					// DisplayList is available to ShowPreview.
					view.Init(Properties.Settings.Default.HardwareVertexProcessing);
					view.DisplayList.ShowTextures = Properties.Settings.Default.ShowTextures;
					// The selection made during binding found no display list, so the preview is
					// loaded again here.
					ShowPreview();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex);
					MessageBox.Show(ex.Message, BrabeVexStrings.AnErrorOccured, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Repaints the view so it does not keep stale content after a failed Init.
					view.Invalidate();
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole filter from both boxes on each call; name "AB" with description
		/// "tube" gives "name LIKE 'AB%' AND shortDescription LIKE '%tube%'".
		/// </summary>
		private void Filter()
		{
            var clause = new StringBuilder();
			if (tbName.Text != "")
			{
				// Name matches as a prefix, description as a substring. QuoteLike escapes the user
				// text before it goes into the filter expression.
				clause.Append("name LIKE '" + Sql.QuoteLike(tbName.Text) + "%'");
			}
			if (tbDescription.Text != "")
			{
				// Joins both conditions with AND only when both boxes hold text; an empty result
				// clears the filter.
				if (clause.Length != 0)
				{
					clause.Append(" AND ");
				}
				clause.Append("shortDescription LIKE '%" + Sql.QuoteLike(tbDescription.Text) + "%'");
			}

			// An empty string removes all filtering; the binding source applies the filter on top
			// of the "name ASC" sort.
			bsCatalog.Filter = clause.ToString();
			UpdateCount();
		}

		/// <summary>
		/// Whitespace-only text counts as not empty, because only null and "" are tested.
		/// </summary>
		private static bool CellIsNotEmpty(SLDocument slDocument, int line, int col)
		{
			if (slDocument == null)
			{
				throw new ArgumentNullException("slDocument");
			}
			return !String.IsNullOrEmpty(slDocument.GetCellValueAsString(line, col));
		}

		/// <summary>
		/// On failure, warns the user, sets value to 0 and returns false; import then stops at that
		/// row.
		/// </summary>
		private static bool TryReadDouble(SLDocument slDocument, int line, int col, out double value)
		{
			if (slDocument == null)
			{
				throw new ArgumentNullException("slDocument");
			}
			// Invariant culture, so a cell must use '.' as decimal separator whatever the user's
			// locale; "12,5" is rejected.
			if (Double.TryParse(slDocument.GetCellValueAsString(line, col), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return true;
			}
			// The column letter is 64 + col, so column 3 on row 5 gives "C5"; this holds for
			// columns 1 to 26, which covers the five read here.
			MessageBox.Show(
				String.Format("Valeur incorrecte dans le fichier Microsoft Excel à la cellule {0}{1}.\n", (char)(64 + col), line) +
				"Cette colonne ne devrait contenir que des valeurs décimales.\n" +
				String.Format("Valeur trouvée : {0}.\n", slDocument.GetCellValueAsString(line, col)) +
				"Veuillez corriger votre fichier Microsoft Excel.",
				System.Windows.Forms.Application.ProductName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
			value = 0;
			return false;
		}

		/// <summary>
		/// Uses the first selected row; MultiSelect is false, so there is at most one.
		/// </summary>
		private void ShowPreview()
		{
			// With no selected row, such as when a filter matches nothing, the labels and preview
			// keep their previous content.
			if (dgvCatalog.SelectedRows.Count > 0)
			{
				var dataRowView = dgvCatalog.SelectedRows[0].DataBoundItem as DataRowView;
				if (dataRowView != null)
				{
					DataRow dataRow = dataRowView.Row;
					lbNameValue.Text = dataRow["name"].ToString();
					lbShortDescriptionValue.Text = dataRow["shortDescription"].ToString();
					lbDescriptionValue.Text = dataRow["description"].ToString();
					object weight = dataRow["weight"];
					// A DBNull weight fails the type test and shows as empty text instead of
					// throwing.
					if (weight is double)
					{
						lbWeightValue.Text = ((double) weight).ToString("0.##\\ kg");
					}
					else
					{
						lbWeightValue.Text = "";
					}
					object price = dataRow["price"];
					if (price is double)
					{
						// Format "C" uses the current culture's currency symbol and decimals.
						lbPriceValue.Text = ((double) price).ToString("C");
					}
					else
					{
						lbPriceValue.Text = "";
					}
					// Set only when the row is a DataRowView; otherwise the previous item's file
					// name is reused for the preview below.
					wptFileName = Path.Combine(Program.CatalogDirectory, EncodeFileName.Encode(dataRow["name"].ToString()) + ".wpt");
				}

				// DisplayList is null until view.Init has run in Shown, so selection changes
				// before that show the not-available label.
				if (File.Exists(wptFileName) && view.DisplayList != null)
				{
					lbPreviewLoadError.Visible = false;
					view.Visible = true;
					view.DisplayList.Clear();

					var loader = new WptFileSlimDxLoader();
					try
					{
						// The model is loaded into the viewport's display list, which was cleared
						// just above so only one item is shown.
						GraphicsSystem.SlimDX.ComponentDefinition componentDefinition = loader.Load(wptFileName, view.Viewport.DisplayList);
						// Creates one occurrence of the loaded definition and adds it to the
						// definition's occurrence list.
						var componentOccurrence = new GraphicsSystem.SlimDX.ComponentOccurrence(componentDefinition);
						componentDefinition.Occurrences.Add(componentOccurrence);
						// The camera orientation is set before ZoomExtents, so the framing is
						// computed for the final view direction.
						view.Viewport.Camera.SWView();
						view.Viewport.ZoomExtents();
						view.Invalidate();
					}
					catch(Exception ex)
					{
						// A file that exists but cannot be parsed hides the view and names the
						// file in the label.
						Trace.WriteLine(ex);
						lbPreviewLoadError.Visible = true;
						lbPreviewLoadError.Text = String.Format("Le fichier \"{0}\" ne peut pas être lu.", Path.GetFileName(wptFileName));
						view.Visible = false;
					}
				}
				else
				{
					view.Visible = false;
					lbPreviewLoadError.Text = BrabeVexStrings.PreviewNotAvailable;
					lbPreviewLoadError.Visible = true;
				}
			}
		}

		private void btImport_Click(object sender, EventArgs e)
		{
			// The wait cursor is restored when the using block ends, on every exit path.
			using (new WaitCursor())
			{
				// Runs before the file dialog, so the buttons stay disabled while it is open; a
				// cancel still goes through finally to re-enable them.
				LockAndResetUIBeforeImportExportOperation();
				try
				{
					// Set when a numeric cell fails to parse; it stops the loop, prevents the
					// removal pass and prevents the save.
					var fError = false;
					var line = 2;
					var ofd = new OpenFileDialog
					{
						Filter = BrabeVexStrings.ExcelWorkbookFilter
					};
					if (ofd.ShowDialog() != DialogResult.OK)
					{
						// Returns through finally, so the UI is restored, but UpdateCount below is
						// skipped.
						return;
					}
					// The hash is stored before the file is read, so it is updated even if the
					// import later fails.
					Properties.Settings.Default.MD5CatalogFile = Crypto.GetMd5Hash(ofd.FileName);
					pgImportExport.Visible = true;
					// Lets the progress bar appear before the spreadsheet is opened, which can
					// take a while.
					System.Windows.Forms.Application.DoEvents();
					// Case-insensitive so the removal pass below keeps a row even when the file
					// spells its name with different casing.
					var newCatalogNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
					// The workbook is opened from the chosen path and disposed when the block
					// ends.
					using (var spreadSheetLightDocument = new SLDocument(ofd.FileName))
					{
						string name;
						// Starts at row 3 because the loop pre-increments from 2, so the first two
						// sheet rows are skipped. Reading stops at the first row whose column A is
						// blank after trimming; rows below a gap are never read.
						while (!String.IsNullOrEmpty(name = (spreadSheetLightDocument.GetCellValueAsString(++line, 1) ?? "").Trim()))
						{
							// Looks the name up by primary key and adds a new row only when it is
							// absent, so an existing item keeps any column the file does not set,
							// such as description.
							var row = (DatasetCatalog.CatalogRow) Program.Catalog.Catalog.Rows.Find(name) ?? (DatasetCatalog.CatalogRow) Program.Catalog.Catalog.Rows.Add(new[] {name});
							// The name is recorded before the numeric checks, so a row with a bad
							// value still counts as present.
							newCatalogNames.Add(name);
							// The short description is upper-cased in the invariant culture; "tube
							// acier" becomes "TUBE ACIER".
							row.shortDescription = (spreadSheetLightDocument.GetCellValueAsString(line, 2) ?? "").Trim().ToUpperInvariant();
							double weight;
							if (!TryReadDouble(spreadSheetLightDocument, line, 3, out weight))
							{
								fError = true;
								break;
							}
							row.weight = weight;
							double price;
							if (!TryReadDouble(spreadSheetLightDocument, line, 4, out price))
							{
								fError = true;
								break;
							}
							row.price = price;
							
							// Column E is optional; an empty cell leaves the row's rent price as
							// it was instead of reporting an error.
							if (CellIsNotEmpty(spreadSheetLightDocument, line, 5))
							{
								double priceForRent;
								if (!TryReadDouble(spreadSheetLightDocument, line, 5, out priceForRent))
								{
									fError = true;
									break;
								}
								row.priceForRent = priceForRent;
							}
							// Advances the bar by one per imported row, and DoEvents lets the bar
							// repaint.
							pgImportExport.PerformStep();
							System.Windows.Forms.Application.DoEvents();
						}

						// removing existing catalog items not found in import file; after an error
						// the rows below it were never read, so nothing is removed
						var itemsToRemove = new HashSet<DatasetCatalog.CatalogRow>();
						// Rows to delete are collected first, because removing from Rows while
						// enumerating it would break the foreach.
						foreach (DatasetCatalog.CatalogRow row in Program.Catalog.Catalog.Rows)
						{
							if (!fError && !newCatalogNames.Contains(row.name))
							{
								itemsToRemove.Add(row);
							}
						}
						foreach (DatasetCatalog.CatalogRow itemToRemove in itemsToRemove)
						{
							// Rows.Remove takes the row out of the table at once instead of
							// marking it deleted.
							Program.Catalog.Catalog.Rows.Remove(itemToRemove);
						}
					}

					// On error the modified catalog is not written to the user file, but it stays
					// changed in memory.
					if (!fError)
					{
						// The whole dataset is written back as XML to the user catalog path.
						Program.Catalog.WriteXml(Program.UserCatalogFullPath);
						MessageBox.Show(BrabeVexStrings.ImportEnded, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch (Exception ex)
				{
					// Any exception, such as an unreadable workbook, is shown to the user here
					// instead of propagating.
					Messages.Error(ex.Message, "Erreur");
				}
				finally
				{
					RestoreUIStateAfterImportExportOperation();
				}
				// Runs after finally, so the label reflects rows added or removed by the import.
				UpdateCount();
			}
		}

		/// <summary>
		/// Swallows grid data errors, such as a DBNull in a formatted column, so no default dialog
		/// appears for a read-only grid.
		/// </summary>
		private void dgvCatalog_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// avoid displaying error dialog box; dgvCatalog is read-only anyway
		}

		/// <summary>
		/// Also fires when filtering or binding moves the selection, keeping the preview in step
		/// with the grid.
		/// </summary>
		private void dgvCatalog_SelectionChanged(object sender, EventArgs e)
		{
			ShowPreview();
		}

		private void tbDescription_KeyDown(object sender, KeyEventArgs e)
		{
			// Clearing the box here lets the KeyUp that follows apply the emptied filter.
			if (e.KeyCode == Keys.Escape)
			{
				tbDescription.Clear();
			}
		}

		private void tbDescription_KeyUp(object sender, KeyEventArgs e)
		{
			// Refilters on every key release, including arrow and modifier keys.
			Filter();
		}

		private void tbName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				tbName.Clear();
			}
		}

		private void tbName_KeyUp(object sender, KeyEventArgs e)
		{
			Filter();
		}

		/// <summary>
		/// Acts as a radio group: the clicked mode button sets the mouse mode and every other mode
		/// button is unchecked.
		/// </summary>
		private void tsbMode_Click(object sender, EventArgs e)
		{
			// Only the three mode buttons are wired to this handler, so the cast holds.
			var button = (ToolStripButton) sender;
			if (button == tsbPan)
			{
				view.MouseMode = MouseMode.Pan;
			}
			else
			{
				// CheckOnClick has already toggled the clicked button before this handler runs;
				// this handler only unchecks the others.
				tsbPan.Checked = false;
			}
			if (button == tsbOrbit)
			{
				view.MouseMode = MouseMode.Orbit;
			}
			else
			{
				tsbOrbit.Checked = false;
			}
			if (button == tsbZoomRealTime)
			{
				view.MouseMode = MouseMode.Zoom;
			}
			else
			{
				tsbZoomRealTime.Checked = false;
			}
		}

		private void tsbZoomExtents_Click(object sender, EventArgs e)
		{
			// Refits the camera to the loaded model, and Invalidate forces the repaint.
			view.Viewport.ZoomExtents();
			view.Invalidate();
		}

        private void btExport_Click(object sender, EventArgs e)
        {
            // The dialog opens before the UI is locked, so cancelling changes nothing on screen.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Classeur Excel (*.xlsx)|*.xlsx",
                FileName = "Catalogue.xlsx"
            };
            // Only Cancel aborts; any other result goes on to write the file.
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            using (var document = new SLDocument())
            {
                using (new WaitCursor())
                {
                    LockAndResetUIBeforeImportExportOperation();
                    try
                    {
                        var bold = new SLStyle
                        {
                            Font =
                            {
                                Bold = true
                            }
                        };
                        // Applies the bold style to header cells in row 1, columns 1 to 5.
                        document.SetCellStyle(1, 1, 1, 5, bold);
                        document.SetCellValue(1, 1, "Nom");
                        document.SetCellValue(1, 2, "Description courte");
                        document.SetCellValue(1, 3, "Poids");
                        document.SetCellValue(1, 4, "Prix de vente");
                        // Row 2 is left empty, matching import, which skips the first two rows.
                        document.SetCellValue(1, 5, "Prix location");
                        // Iterates the table in storage order, ignoring the grid's sort and
                        // filter, so all items are exported.
                        for (var i = 0; i < Program.Catalog.Catalog.Rows.Count; i++)
                        {
                            // The typed row gives direct access to the dataset columns written
                            // below.
                            var row = (DatasetCatalog.CatalogRow) Program.Catalog.Catalog.Rows[i];
                            // Data starts at sheet row 3 in the columns import reads, so an
                            // exported file imports back.
                            document.SetCellValue(3+i, 1, row.name);
                            document.SetCellValue(3+i, 2, row.shortDescription);
                            document.SetCellValue(3+i, 3, row.weight);
                            document.SetCellValue(3+i, 4, row.price);
                            document.SetCellValue(3+i, 5, row.priceForRent);
                            pgImportExport.PerformStep();
                            System.Windows.Forms.Application.DoEvents();
                        }
                        // Columns are sized to fit their content after all values are written.
                        document.AutoFitColumn(1, 5);
                        // There is no catch here, so a save error propagates after finally has
                        // restored the buttons.
                        document.SaveAs(saveFileDialog.FileName);
                    }
                    finally
                    {
                        RestoreUIStateAfterImportExportOperation();
                    }
                }
            }
            // Reached only after a successful save; Process.Start opens the file with its
            // associated application.
            if (saveFileDialog.FileName == null)
            {
                throw new NullMemberException("saveFileDialog.FileName");
            }
            // Opens the saved workbook with the application associated with .xlsx files.
            Process.Start(saveFileDialog.FileName);
        }

        /// <summary>
        /// Maximum is the current row count, so on import the bar fills by the old catalog size;
        /// PerformStep clamps at Maximum if the file holds more rows.
        /// </summary>
        private void LockAndResetUIBeforeImportExportOperation()
        {
            // Value is reset to 0 before the bar switches to block style, so each run starts
            // empty.
            pgImportExport.Style = ProgressBarStyle.Marquee;
            pgImportExport.Value = 0;
            pgImportExport.Maximum = Program.Catalog.Catalog.Rows.Count;
            pgImportExport.Style = ProgressBarStyle.Blocks;
            // Each processed row advances one unit; with 40 existing rows, 40 steps fill the bar.
            pgImportExport.Step = 1;
            pgImportExport.Visible = true;
            // Both buttons are disabled because the DoEvents calls during the work would otherwise
            // let a second import or export start.
            btImport.Enabled = false;
            btExport.Enabled = false;
            // Pumps messages so the disabled buttons and progress bar repaint before the blocking
            // work starts.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Called from finally blocks so the buttons are re-enabled even when import or export
        /// throws.
        /// </summary>
        private void RestoreUIStateAfterImportExportOperation()
        {
            // Hides the bar and re-enables both buttons, undoing the lock step.
            pgImportExport.Visible = false;
            btImport.Enabled = true;
            btExport.Enabled = true;
        }

	}
}
