using BrabeVex.GraphicsSystem.Control;
using WeifenLuo.WinFormsUI.Docking;

namespace BrabeVex
{
  partial class ModelWindow
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelWindow));
      this.view = new BrabeVex.GraphicsSystem.Control.View();
      this.cmCell = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.miCellEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.miCellRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.miBay = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayInsertLeft = new System.Windows.Forms.ToolStripMenuItem();
      this.miInsertBayRight = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.miBayWidth = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth07 = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth10 = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth15 = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth20 = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth25 = new System.Windows.Forms.ToolStripMenuItem();
      this.miBayWidth30 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLadders = new System.Windows.Forms.ToolStripMenuItem();
      this.miLaddersInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.miLaddersRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevel = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.miLevelHeight = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelHeight050 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelHeight100 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelHeight150 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelHeight200 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelFacadeConsoles = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelFacadeConsoleNone = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelFacadeConsole40 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelFacadeConsole70 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelStreetConsoles = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelStreetConsoleNone = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelStreetConsole40 = new System.Windows.Forms.ToolStripMenuItem();
      this.miLevelStreetConsole70 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolbar = new System.Windows.Forms.ToolStrip();
      this.tsbSelect = new System.Windows.Forms.ToolStripButton();
      this.tsbPan = new System.Windows.Forms.ToolStripButton();
      this.tsbOrbit = new System.Windows.Forms.ToolStripButton();
      this.tsbZoomRealTime = new System.Windows.Forms.ToolStripButton();
      this.tsbZoomExtends = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbFront = new System.Windows.Forms.ToolStripButton();
      this.tssTop = new System.Windows.Forms.ToolStripButton();
      this.tssLeft = new System.Windows.Forms.ToolStripButton();
      this.tsbSW = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbGlobalOptions = new System.Windows.Forms.ToolStripButton();
      this.tdbDrawing = new System.Windows.Forms.ToolStripButton();
      this.cmCell.SuspendLayout();
      this.toolbar.SuspendLayout();
      this.SuspendLayout();
      // 
      // view
      // 
      this.view.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(40)))), ((int)(((byte)(48)))));
      this.view.CameraDistance = 1F;
      this.view.ContextMenuStrip = this.cmCell;
      this.view.Cursor = System.Windows.Forms.Cursors.Default;
      this.view.Dock = System.Windows.Forms.DockStyle.Fill;
      this.view.Location = new System.Drawing.Point(0, 35);
      this.view.MouseMode = BrabeVex.GraphicsSystem.Control.MouseMode.None;
      this.view.Name = "view";
      this.view.Perspective = false;
      this.view.Size = new System.Drawing.Size(537, 401);
      this.view.TabIndex = 0;
      this.view.Zoom = 1F;
      this.view.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.view_MouseDoubleClick);
      this.view.MouseDown += new System.Windows.Forms.MouseEventHandler(this.view_MouseDown);
      this.view.MouseEnter += new System.EventHandler(this.view_MouseEnter);
      this.view.MouseLeave += new System.EventHandler(this.view_MouseLeave);
      // 
      // cmCell
      // 
      this.cmCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCellEdit,
            this.miCellRemove,
            this.toolStripSeparator6,
            this.miBay,
            this.miLevel});
      this.cmCell.Name = "cmCell";
      this.cmCell.Size = new System.Drawing.Size(168, 98);
      this.cmCell.Opening += new System.ComponentModel.CancelEventHandler(this.cmCell_Opening);
      // 
      // miCellEdit
      // 
      this.miCellEdit.Name = "miCellEdit";
      this.miCellEdit.Size = new System.Drawing.Size(167, 22);
      this.miCellEdit.Text = "&Modifier...";
      this.miCellEdit.Click += new System.EventHandler(this.miCellEdit_Click);
      // 
      // miCellRemove
      // 
      this.miCellRemove.Name = "miCellRemove";
      this.miCellRemove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.miCellRemove.Size = new System.Drawing.Size(167, 22);
      this.miCellRemove.Text = "&Supprimer";
      this.miCellRemove.Click += new System.EventHandler(this.miCellRemove_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(164, 6);
      // 
      // miBay
      // 
      this.miBay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBayInsert,
            this.miBayDelete,
            this.toolStripSeparator4,
            this.miBayWidth,
            this.miLadders});
      this.miBay.Name = "miBay";
      this.miBay.Size = new System.Drawing.Size(167, 22);
      this.miBay.Text = "&Travée";
      // 
      // miBayInsert
      // 
      this.miBayInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBayInsertLeft,
            this.miInsertBayRight});
      this.miBayInsert.Image = ((System.Drawing.Image)(resources.GetObject("miBayInsert.Image")));
      this.miBayInsert.Name = "miBayInsert";
      this.miBayInsert.Size = new System.Drawing.Size(129, 22);
      this.miBayInsert.Text = "&Insérer";
      // 
      // miBayInsertLeft
      // 
      this.miBayInsertLeft.Name = "miBayInsertLeft";
      this.miBayInsertLeft.Size = new System.Drawing.Size(124, 22);
      this.miBayInsertLeft.Text = "A &gauche";
      this.miBayInsertLeft.Click += new System.EventHandler(this.miBayInsertLeft_Click);
      // 
      // miInsertBayRight
      // 
      this.miInsertBayRight.Name = "miInsertBayRight";
      this.miInsertBayRight.Size = new System.Drawing.Size(124, 22);
      this.miInsertBayRight.Text = "A &droite";
      this.miInsertBayRight.Click += new System.EventHandler(this.miInsertBayRight_Click);
      // 
      // miBayDelete
      // 
      this.miBayDelete.Name = "miBayDelete";
      this.miBayDelete.Size = new System.Drawing.Size(129, 22);
      this.miBayDelete.Text = "&Supprimer";
      this.miBayDelete.Click += new System.EventHandler(this.miBayRemove_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(126, 6);
      // 
      // miBayWidth
      // 
      this.miBayWidth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBayWidth07,
            this.miBayWidth10,
            this.miBayWidth15,
            this.miBayWidth20,
            this.miBayWidth25,
            this.miBayWidth30});
      this.miBayWidth.Image = ((System.Drawing.Image)(resources.GetObject("miBayWidth.Image")));
      this.miBayWidth.Name = "miBayWidth";
      this.miBayWidth.Size = new System.Drawing.Size(129, 22);
      this.miBayWidth.Text = "&Largeur";
      this.miBayWidth.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.miBayWidth_DropDownItemClicked);
      // 
      // miBayWidth07
      // 
      this.miBayWidth07.Name = "miBayWidth07";
      this.miBayWidth07.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth07.Text = "0,7 m";
      // 
      // miBayWidth10
      // 
      this.miBayWidth10.Name = "miBayWidth10";
      this.miBayWidth10.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth10.Text = "1 m";
      // 
      // miBayWidth15
      // 
      this.miBayWidth15.Name = "miBayWidth15";
      this.miBayWidth15.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth15.Text = "1,5 m";
      // 
      // miBayWidth20
      // 
      this.miBayWidth20.Name = "miBayWidth20";
      this.miBayWidth20.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth20.Text = "2 m";
      // 
      // miBayWidth25
      // 
      this.miBayWidth25.Name = "miBayWidth25";
      this.miBayWidth25.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth25.Text = "2,5 m";
      // 
      // miBayWidth30
      // 
      this.miBayWidth30.Name = "miBayWidth30";
      this.miBayWidth30.Size = new System.Drawing.Size(103, 22);
      this.miBayWidth30.Text = "3 m";
      // 
      // miLadders
      // 
      this.miLadders.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLaddersInsert,
            this.miLaddersRemove});
      this.miLadders.Image = ((System.Drawing.Image)(resources.GetObject("miLadders.Image")));
      this.miLadders.Name = "miLadders";
      this.miLadders.Size = new System.Drawing.Size(129, 22);
      this.miLadders.Text = "&Accès";
      // 
      // miLaddersInsert
      // 
      this.miLaddersInsert.Name = "miLaddersInsert";
      this.miLaddersInsert.Size = new System.Drawing.Size(129, 22);
      this.miLaddersInsert.Text = "&Insérer";
      this.miLaddersInsert.Click += new System.EventHandler(this.miLaddersInsert_Click);
      // 
      // miLaddersRemove
      // 
      this.miLaddersRemove.Name = "miLaddersRemove";
      this.miLaddersRemove.Size = new System.Drawing.Size(129, 22);
      this.miLaddersRemove.Text = "&Supprimer";
      this.miLaddersRemove.Click += new System.EventHandler(this.miLaddersRemove_Click);
      // 
      // miLevel
      // 
      this.miLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLevelInsert,
            this.miLevelDelete,
            this.toolStripSeparator5,
            this.miLevelHeight,
            this.miLevelFacadeConsoles,
            this.miLevelStreetConsoles});
      this.miLevel.Name = "miLevel";
      this.miLevel.Size = new System.Drawing.Size(167, 22);
      this.miLevel.Text = "&Niveau";
      // 
      // miLevelInsert
      // 
      this.miLevelInsert.Image = ((System.Drawing.Image)(resources.GetObject("miLevelInsert.Image")));
      this.miLevelInsert.Name = "miLevelInsert";
      this.miLevelInsert.Size = new System.Drawing.Size(186, 22);
      this.miLevelInsert.Text = "&Ajouter";
      this.miLevelInsert.Click += new System.EventHandler(this.miLevelInsert_Click);
      // 
      // miLevelDelete
      // 
      this.miLevelDelete.Name = "miLevelDelete";
      this.miLevelDelete.Size = new System.Drawing.Size(186, 22);
      this.miLevelDelete.Text = "&Supprimer";
      this.miLevelDelete.Click += new System.EventHandler(this.miLevelDelete_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(183, 6);
      // 
      // miLevelHeight
      // 
      this.miLevelHeight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLevelHeight050,
            this.miLevelHeight100,
            this.miLevelHeight150,
            this.miLevelHeight200});
      this.miLevelHeight.Name = "miLevelHeight";
      this.miLevelHeight.Size = new System.Drawing.Size(186, 22);
      this.miLevelHeight.Text = "&Hauteur";
      this.miLevelHeight.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.miLevelHeight_DropDownItemClicked);
      // 
      // miLevelHeight050
      // 
      this.miLevelHeight050.Name = "miLevelHeight050";
      this.miLevelHeight050.Size = new System.Drawing.Size(103, 22);
      this.miLevelHeight050.Text = "0,5 m";
      // 
      // miLevelHeight100
      // 
      this.miLevelHeight100.Name = "miLevelHeight100";
      this.miLevelHeight100.Size = new System.Drawing.Size(103, 22);
      this.miLevelHeight100.Text = "1 m";
      // 
      // miLevelHeight150
      // 
      this.miLevelHeight150.Name = "miLevelHeight150";
      this.miLevelHeight150.Size = new System.Drawing.Size(103, 22);
      this.miLevelHeight150.Text = "1,5 m";
      // 
      // miLevelHeight200
      // 
      this.miLevelHeight200.Name = "miLevelHeight200";
      this.miLevelHeight200.Size = new System.Drawing.Size(103, 22);
      this.miLevelHeight200.Text = "2 m";
      // 
      // miLevelFacadeConsoles
      // 
      this.miLevelFacadeConsoles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLevelFacadeConsoleNone,
            this.miLevelFacadeConsole40,
            this.miLevelFacadeConsole70});
      this.miLevelFacadeConsoles.Name = "miLevelFacadeConsoles";
      this.miLevelFacadeConsoles.Size = new System.Drawing.Size(186, 22);
      this.miLevelFacadeConsoles.Text = "Consoles côté &façade";
      this.miLevelFacadeConsoles.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.miLevelFacadeConsoles_DropDownItemClicked);
      // 
      // miLevelFacadeConsoleNone
      // 
      this.miLevelFacadeConsoleNone.Name = "miLevelFacadeConsoleNone";
      this.miLevelFacadeConsoleNone.Size = new System.Drawing.Size(115, 22);
      this.miLevelFacadeConsoleNone.Text = "&Aucune";
      // 
      // miLevelFacadeConsole40
      // 
      this.miLevelFacadeConsole40.Name = "miLevelFacadeConsole40";
      this.miLevelFacadeConsole40.Size = new System.Drawing.Size(115, 22);
      this.miLevelFacadeConsole40.Text = "&40 cm";
      // 
      // miLevelFacadeConsole70
      // 
      this.miLevelFacadeConsole70.Name = "miLevelFacadeConsole70";
      this.miLevelFacadeConsole70.Size = new System.Drawing.Size(115, 22);
      this.miLevelFacadeConsole70.Text = "&70 cm";
      // 
      // miLevelStreetConsoles
      // 
      this.miLevelStreetConsoles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLevelStreetConsoleNone,
            this.miLevelStreetConsole40,
            this.miLevelStreetConsole70});
      this.miLevelStreetConsoles.Name = "miLevelStreetConsoles";
      this.miLevelStreetConsoles.Size = new System.Drawing.Size(186, 22);
      this.miLevelStreetConsoles.Text = "Consoles côté &rue";
      this.miLevelStreetConsoles.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.miLevelStreetConsoles_DropDownItemClicked);
      // 
      // miLevelStreetConsoleNone
      // 
      this.miLevelStreetConsoleNone.Name = "miLevelStreetConsoleNone";
      this.miLevelStreetConsoleNone.Size = new System.Drawing.Size(115, 22);
      this.miLevelStreetConsoleNone.Text = "&Aucune";
      // 
      // miLevelStreetConsole40
      // 
      this.miLevelStreetConsole40.Name = "miLevelStreetConsole40";
      this.miLevelStreetConsole40.Size = new System.Drawing.Size(115, 22);
      this.miLevelStreetConsole40.Text = "&40 cm";
      // 
      // miLevelStreetConsole70
      // 
      this.miLevelStreetConsole70.Name = "miLevelStreetConsole70";
      this.miLevelStreetConsole70.Size = new System.Drawing.Size(115, 22);
      this.miLevelStreetConsole70.Text = "70 cm";
      // 
      // toolbar
      // 
      this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelect,
            this.tsbPan,
            this.tsbOrbit,
            this.tsbZoomRealTime,
            this.tsbZoomExtends,
            this.toolStripSeparator2,
            this.tsbFront,
            this.tssTop,
            this.tssLeft,
            this.tsbSW,
            this.toolStripSeparator1,
            this.tsbGlobalOptions,
            this.tdbDrawing});
      this.toolbar.Location = new System.Drawing.Point(0, 0);
      this.toolbar.Name = "toolbar";
      this.toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolbar.Size = new System.Drawing.Size(537, 35);
      this.toolbar.TabIndex = 0;
      // 
      // tsbSelect
      // 
      this.tsbSelect.Checked = true;
      this.tsbSelect.CheckOnClick = true;
      this.tsbSelect.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSelect.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelect.Image")));
      this.tsbSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSelect.Name = "tsbSelect";
      this.tsbSelect.Size = new System.Drawing.Size(32, 32);
      this.tsbSelect.Text = "Sélection";
      this.tsbSelect.Click += new System.EventHandler(this.tsbMode_Click);
      // 
      // tsbPan
      // 
      this.tsbPan.CheckOnClick = true;
      this.tsbPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbPan.Image = global::BrabeVex.Properties.Resources.Pan28;
      this.tsbPan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbPan.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
      this.tsbPan.Name = "tsbPan";
      this.tsbPan.Size = new System.Drawing.Size(32, 32);
      this.tsbPan.Text = "Panoramique";
      this.tsbPan.Click += new System.EventHandler(this.tsbMode_Click);
      // 
      // tsbOrbit
      // 
      this.tsbOrbit.CheckOnClick = true;
      this.tsbOrbit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbOrbit.Image = global::BrabeVex.Properties.Resources.Rotate28;
      this.tsbOrbit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOrbit.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
      this.tsbOrbit.Name = "tsbOrbit";
      this.tsbOrbit.Size = new System.Drawing.Size(32, 32);
      this.tsbOrbit.Text = "Orbite 3D";
      this.tsbOrbit.Click += new System.EventHandler(this.tsbMode_Click);
      // 
      // tsbZoomRealTime
      // 
      this.tsbZoomRealTime.CheckOnClick = true;
      this.tsbZoomRealTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbZoomRealTime.Image = global::BrabeVex.Properties.Resources.Zoom28;
      this.tsbZoomRealTime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbZoomRealTime.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
      this.tsbZoomRealTime.Name = "tsbZoomRealTime";
      this.tsbZoomRealTime.Size = new System.Drawing.Size(32, 32);
      this.tsbZoomRealTime.Text = "Zoom temps réel";
      this.tsbZoomRealTime.Click += new System.EventHandler(this.tsbMode_Click);
      // 
      // tsbZoomExtends
      // 
      this.tsbZoomExtends.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbZoomExtends.Image = global::BrabeVex.Properties.Resources.ZoomExtents28;
      this.tsbZoomExtends.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbZoomExtends.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
      this.tsbZoomExtends.Name = "tsbZoomExtends";
      this.tsbZoomExtends.Size = new System.Drawing.Size(32, 32);
      this.tsbZoomExtends.Text = "Zoom étendu";
      this.tsbZoomExtends.Click += new System.EventHandler(this.tsbZoomExtents_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
      // 
      // tsbFront
      // 
      this.tsbFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbFront.Image = ((System.Drawing.Image)(resources.GetObject("tsbFront.Image")));
      this.tsbFront.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFront.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbFront.Name = "tsbFront";
      this.tsbFront.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.tsbFront.Size = new System.Drawing.Size(32, 32);
      this.tsbFront.Text = "Vue de face";
      this.tsbFront.Click += new System.EventHandler(this.tsbFront_Click);
      // 
      // tssTop
      // 
      this.tssTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tssTop.Image = ((System.Drawing.Image)(resources.GetObject("tssTop.Image")));
      this.tssTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tssTop.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tssTop.Name = "tssTop";
      this.tssTop.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.tssTop.Size = new System.Drawing.Size(32, 32);
      this.tssTop.Text = "Vue de dessus";
      this.tssTop.Click += new System.EventHandler(this.tssTop_Click);
      // 
      // tssLeft
      // 
      this.tssLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tssLeft.Image = ((System.Drawing.Image)(resources.GetObject("tssLeft.Image")));
      this.tssLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tssLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tssLeft.Name = "tssLeft";
      this.tssLeft.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.tssLeft.Size = new System.Drawing.Size(32, 32);
      this.tssLeft.Text = "Vue de côté";
      this.tssLeft.Click += new System.EventHandler(this.tssLeft_Click);
      // 
      // tsbSW
      // 
      this.tsbSW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSW.Image = ((System.Drawing.Image)(resources.GetObject("tsbSW.Image")));
      this.tsbSW.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSW.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSW.Name = "tsbSW";
      this.tsbSW.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.tsbSW.Size = new System.Drawing.Size(32, 32);
      this.tsbSW.Text = "Vue isométrique Sud-Ouest";
      this.tsbSW.Click += new System.EventHandler(this.tsbSW_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
      // 
      // tsbGlobalOptions
      // 
      this.tsbGlobalOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbGlobalOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsbGlobalOptions.Image")));
      this.tsbGlobalOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbGlobalOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbGlobalOptions.Name = "tsbGlobalOptions";
      this.tsbGlobalOptions.Size = new System.Drawing.Size(32, 32);
      this.tsbGlobalOptions.Text = "Paramètres principaux";
      this.tsbGlobalOptions.Click += new System.EventHandler(this.tsbGlobalOptions_Click);
      // 
      // tdbDrawing
      // 
      this.tdbDrawing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tdbDrawing.Image = ((System.Drawing.Image)(resources.GetObject("tdbDrawing.Image")));
      this.tdbDrawing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tdbDrawing.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tdbDrawing.Name = "tdbDrawing";
      this.tdbDrawing.Size = new System.Drawing.Size(32, 32);
      this.tdbDrawing.Text = "Créer un dessin";
      this.tdbDrawing.Click += new System.EventHandler(this.tdbDrawing_Click);
      // 
      // ModelWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(537, 436);
      this.CloseButton = false;
      this.CloseButtonVisible = false;
      this.Controls.Add(this.view);
      this.Controls.Add(this.toolbar);
      this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ModelWindow";
      this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
      this.ShowInTaskbar = false;
      this.Text = "Echafaudage en 3D";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModelWindow_FormClosed);
      this.Shown += new System.EventHandler(this.ModelWindow_Shown);
      this.cmCell.ResumeLayout(false);
      this.toolbar.ResumeLayout(false);
      this.toolbar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion


    public override ViewType ViewType
    {
      get { return ViewType.Model3d; }
    }

    private System.Windows.Forms.ToolStrip toolbar;
    private System.Windows.Forms.ToolStripButton tsbPan;
    private System.Windows.Forms.ToolStripButton tsbZoomRealTime;
    private System.Windows.Forms.ToolStripButton tsbZoomExtends;
    private System.Windows.Forms.ToolStripButton tsbOrbit;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    public BrabeVex.GraphicsSystem.Control.View view;
    private System.Windows.Forms.ToolStripButton tsbFront;
    private System.Windows.Forms.ToolStripButton tssTop;
    private System.Windows.Forms.ToolStripButton tssLeft;
    private System.Windows.Forms.ToolStripButton tsbSW;
    private System.Windows.Forms.ToolStripButton tsbGlobalOptions;
    private System.Windows.Forms.ContextMenuStrip cmCell;
    private System.Windows.Forms.ToolStripMenuItem miCellEdit;
    private System.Windows.Forms.ToolStripMenuItem miCellRemove;
    private System.Windows.Forms.ToolStripButton tsbSelect;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem miBay;
    private System.Windows.Forms.ToolStripMenuItem miLevel;
    private System.Windows.Forms.ToolStripMenuItem miBayInsert;
    private System.Windows.Forms.ToolStripMenuItem miBayInsertLeft;
    private System.Windows.Forms.ToolStripMenuItem miInsertBayRight;
    private System.Windows.Forms.ToolStripMenuItem miBayDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth;
    private System.Windows.Forms.ToolStripMenuItem miLadders;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth07;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth10;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth15;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth20;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth25;
    private System.Windows.Forms.ToolStripMenuItem miBayWidth30;
    private System.Windows.Forms.ToolStripMenuItem miLaddersInsert;
    private System.Windows.Forms.ToolStripMenuItem miLaddersRemove;
    private System.Windows.Forms.ToolStripMenuItem miLevelInsert;
    private System.Windows.Forms.ToolStripMenuItem miLevelDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem miLevelHeight;
    private System.Windows.Forms.ToolStripMenuItem miLevelHeight050;
    private System.Windows.Forms.ToolStripMenuItem miLevelHeight100;
    private System.Windows.Forms.ToolStripMenuItem miLevelHeight150;
    private System.Windows.Forms.ToolStripMenuItem miLevelHeight200;
    private System.Windows.Forms.ToolStripMenuItem miLevelFacadeConsoles;
    private System.Windows.Forms.ToolStripMenuItem miLevelFacadeConsoleNone;
    private System.Windows.Forms.ToolStripMenuItem miLevelFacadeConsole40;
    private System.Windows.Forms.ToolStripMenuItem miLevelFacadeConsole70;
    private System.Windows.Forms.ToolStripMenuItem miLevelStreetConsoles;
    private System.Windows.Forms.ToolStripMenuItem miLevelStreetConsoleNone;
    private System.Windows.Forms.ToolStripMenuItem miLevelStreetConsole40;
    private System.Windows.Forms.ToolStripMenuItem miLevelStreetConsole70;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripButton tdbDrawing;
  }
}
