namespace BrabeVex
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripSplitButton();
            this.mitsNewScaffolding = new System.Windows.Forms.ToolStripMenuItem();
            this.miCircularScaffolding = new System.Windows.Forms.ToolStripMenuItem();
            this.mitsPartsList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tssPrint = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintToPDF = new System.Windows.Forms.ToolStripButton();
            this.tsbPrintToRTF = new System.Windows.Forms.ToolStripButton();
            this.tsbSendMail = new System.Windows.Forms.ToolStripButton();
            this.tssView = new System.Windows.Forms.ToolStripSeparator();
            this.tssZoom = new System.Windows.Forms.ToolStripSeparator();
            this.tssYourFiles = new System.Windows.Forms.ToolStripSeparator();
            this.tssEdit = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miNewProject = new System.Windows.Forms.MenuItem();
            this.miNewScaffolding = new System.Windows.Forms.MenuItem();
            this.miNewPartsList = new System.Windows.Forms.MenuItem();
            this.miOpenProject = new System.Windows.Forms.MenuItem();
            this.miSave = new System.Windows.Forms.MenuItem();
            this.miSaveAs = new System.Windows.Forms.MenuItem();
            this.miImport = new System.Windows.Forms.MenuItem();
            this.miExport = new System.Windows.Forms.MenuItem();
            this.miPartsListExport = new System.Windows.Forms.MenuItem();
            this.miExportModel = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miExportPDF = new System.Windows.Forms.MenuItem();
            this.miExportRTF = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.miExportMTX = new System.Windows.Forms.MenuItem();
            this.miClose = new System.Windows.Forms.MenuItem();
            this.miPrefsSep = new System.Windows.Forms.MenuItem();
            this.miPrefs = new System.Windows.Forms.MenuItem();
            this.miPrintSep = new System.Windows.Forms.MenuItem();
            this.miPrint = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miQuit = new System.Windows.Forms.MenuItem();
            this.miProject = new System.Windows.Forms.MenuItem();
            this.miProjectInfo = new System.Windows.Forms.MenuItem();
            this.miChooseViews = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miSendPartsList = new System.Windows.Forms.MenuItem();
            this.menuItemCatalogs = new System.Windows.Forms.MenuItem();
            this.menuItemCatalogsTexts = new System.Windows.Forms.MenuItem();
            this.menuItemCatalaguesInstruction = new System.Windows.Forms.MenuItem();
            this.menuItemCSR = new System.Windows.Forms.MenuItem();
            this.menuItemDataBase = new System.Windows.Forms.MenuItem();
            this.miCatalog = new System.Windows.Forms.MenuItem();
            this.miClients = new System.Windows.Forms.MenuItem();
            this.miHelp = new System.Windows.Forms.MenuItem();
            this.miAbout = new System.Windows.Forms.MenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.echafaudageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeDeMatérielToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.partsListExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ofdImport = new System.Windows.Forms.OpenFileDialog();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStrip.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssStatus});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // tssStatus
            // 
            this.tssStatus.BackColor = System.Drawing.Color.Transparent;
            this.tssStatus.Name = "tssStatus";
            resources.ApplyResources(this.tssStatus, "tssStatus");
            // 
            // toolbar
            // 
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.tssPrint,
            this.tsbPrint,
            this.toolStripSeparator1,
            this.tsbPrintToPDF,
            this.tsbPrintToRTF,
            this.tsbSendMail});
            resources.ApplyResources(this.toolbar, "toolbar");
            this.toolbar.Name = "toolbar";
            this.toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitsNewScaffolding,
            this.miCircularScaffolding,
            this.mitsPartsList});
            this.tsbNew.Image = global::BrabeVex.Properties.Resources.New28;
            resources.ApplyResources(this.tsbNew, "tsbNew");
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.ButtonClick += new System.EventHandler(this.tsbNew_ButtonClick);
            // 
            // mitsNewScaffolding
            // 
            this.mitsNewScaffolding.Name = "mitsNewScaffolding";
            resources.ApplyResources(this.mitsNewScaffolding, "mitsNewScaffolding");
            this.mitsNewScaffolding.Click += new System.EventHandler(this.miNewScaffolding_Click);
            // 
            // miCircularScaffolding
            // 
            this.miCircularScaffolding.Name = "miCircularScaffolding";
            resources.ApplyResources(this.miCircularScaffolding, "miCircularScaffolding");
            // 
            // mitsPartsList
            // 
            this.mitsPartsList.Name = "mitsPartsList";
            resources.ApplyResources(this.mitsPartsList, "mitsPartsList");
            this.mitsPartsList.Click += new System.EventHandler(this.miNewPartsList_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbOpen, "tsbOpen");
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::BrabeVex.Properties.Resources.Save28;
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tssPrint
            // 
            this.tssPrint.Name = "tssPrint";
            resources.ApplyResources(this.tssPrint, "tssPrint");
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::BrabeVex.Properties.Resources.Print28;
            resources.ApplyResources(this.tsbPrint, "tsbPrint");
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbPrintToPDF
            // 
            this.tsbPrintToPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrintToPDF.Image = global::BrabeVex.Properties.Resources.Pdf28;
            resources.ApplyResources(this.tsbPrintToPDF, "tsbPrintToPDF");
            this.tsbPrintToPDF.Name = "tsbPrintToPDF";
            this.tsbPrintToPDF.Click += new System.EventHandler(this.tsbPrintToPDF_Click);
            // 
            // tsbPrintToRTF
            // 
            this.tsbPrintToRTF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrintToRTF.Image = global::BrabeVex.Properties.Resources.Word28;
            resources.ApplyResources(this.tsbPrintToRTF, "tsbPrintToRTF");
            this.tsbPrintToRTF.Name = "tsbPrintToRTF";
            this.tsbPrintToRTF.Click += new System.EventHandler(this.tsbPrintToRTF_Click);
            // 
            // tsbSendMail
            // 
            this.tsbSendMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSendMail, "tsbSendMail");
            this.tsbSendMail.Name = "tsbSendMail";
            this.tsbSendMail.Click += new System.EventHandler(this.tsbSendMail_Click);
            // 
            // tssView
            // 
            this.tssView.Name = "tssView";
            resources.ApplyResources(this.tssView, "tssView");
            // 
            // tssZoom
            // 
            this.tssZoom.Name = "tssZoom";
            resources.ApplyResources(this.tssZoom, "tssZoom");
            // 
            // tssYourFiles
            // 
            this.tssYourFiles.Name = "tssYourFiles";
            resources.ApplyResources(this.tssYourFiles, "tssYourFiles");
            // 
            // tssEdit
            // 
            this.tssEdit.Name = "tssEdit";
            resources.ApplyResources(this.tssEdit, "tssEdit");
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile,
            this.miProject,
            this.menuItemCatalogs,
            this.menuItemDataBase,
            this.miHelp});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNewProject,
            this.miOpenProject,
            this.miSave,
            this.miSaveAs,
            this.miImport,
            this.miExport,
            this.miClose,
            this.miPrefsSep,
            this.miPrefs,
            this.miPrintSep,
            this.miPrint,
            this.menuItem1,
            this.miQuit});
            resources.ApplyResources(this.miFile, "miFile");
            // 
            // miNewProject
            // 
            this.miNewProject.Index = 0;
            this.miNewProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNewScaffolding,
            this.miNewPartsList});
            resources.ApplyResources(this.miNewProject, "miNewProject");
            // 
            // miNewScaffolding
            // 
            this.miNewScaffolding.Index = 0;
            resources.ApplyResources(this.miNewScaffolding, "miNewScaffolding");
            this.miNewScaffolding.Click += new System.EventHandler(this.miNewScaffolding_Click);
            // 
            // miNewPartsList
            // 
            this.miNewPartsList.Index = 1;
            resources.ApplyResources(this.miNewPartsList, "miNewPartsList");
            this.miNewPartsList.Click += new System.EventHandler(this.miNewPartsList_Click);
            // 
            // miOpenProject
            // 
            this.miOpenProject.Index = 1;
            resources.ApplyResources(this.miOpenProject, "miOpenProject");
            this.miOpenProject.Click += new System.EventHandler(this.miOpenProject_Click);
            // 
            // miSave
            // 
            this.miSave.Index = 2;
            resources.ApplyResources(this.miSave, "miSave");
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Index = 3;
            resources.ApplyResources(this.miSaveAs, "miSaveAs");
            this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
            // 
            // miImport
            // 
            this.miImport.Index = 4;
            resources.ApplyResources(this.miImport, "miImport");
            this.miImport.Click += new System.EventHandler(this.miImport_Click);
            // 
            // miExport
            // 
            this.miExport.Index = 5;
            this.miExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miPartsListExport,
            this.miExportModel,
            this.menuItem2,
            this.miExportPDF,
            this.miExportRTF,
            this.menuItem4,
            this.miExportMTX});
            resources.ApplyResources(this.miExport, "miExport");
            // 
            // miPartsListExport
            // 
            this.miPartsListExport.Index = 0;
            resources.ApplyResources(this.miPartsListExport, "miPartsListExport");
            this.miPartsListExport.Click += new System.EventHandler(this.miPartsListExport_Click);
            // 
            // miExportModel
            // 
            this.miExportModel.Index = 1;
            resources.ApplyResources(this.miExportModel, "miExportModel");
            this.miExportModel.Click += new System.EventHandler(this.miExportModel_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // miExportPDF
            // 
            this.miExportPDF.Index = 3;
            resources.ApplyResources(this.miExportPDF, "miExportPDF");
            this.miExportPDF.Click += new System.EventHandler(this.tsbPrintToPDF_Click);
            // 
            // miExportRTF
            // 
            this.miExportRTF.Index = 4;
            resources.ApplyResources(this.miExportRTF, "miExportRTF");
            this.miExportRTF.Click += new System.EventHandler(this.tsbPrintToRTF_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 5;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // miExportMTX
            // 
            this.miExportMTX.Index = 6;
            resources.ApplyResources(this.miExportMTX, "miExportMTX");
            this.miExportMTX.Click += new System.EventHandler(this.miExportMTX_Click);
            // 
            // miClose
            // 
            this.miClose.Index = 6;
            resources.ApplyResources(this.miClose, "miClose");
            this.miClose.Click += new System.EventHandler(this.miClose_Click);
            // 
            // miPrefsSep
            // 
            this.miPrefsSep.Index = 7;
            resources.ApplyResources(this.miPrefsSep, "miPrefsSep");
            // 
            // miPrefs
            // 
            this.miPrefs.Index = 8;
            resources.ApplyResources(this.miPrefs, "miPrefs");
            this.miPrefs.Click += new System.EventHandler(this.miPrefs_Click);
            // 
            // miPrintSep
            // 
            this.miPrintSep.Index = 9;
            resources.ApplyResources(this.miPrintSep, "miPrintSep");
            // 
            // miPrint
            // 
            this.miPrint.Index = 10;
            resources.ApplyResources(this.miPrint, "miPrint");
            this.miPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 11;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // miQuit
            // 
            this.miQuit.Index = 12;
            resources.ApplyResources(this.miQuit, "miQuit");
            this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
            // 
            // miProject
            // 
            this.miProject.Index = 1;
            this.miProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miProjectInfo,
            this.miChooseViews,
            this.menuItem3,
            this.miSendPartsList});
            resources.ApplyResources(this.miProject, "miProject");
            // 
            // miProjectInfo
            // 
            this.miProjectInfo.Index = 0;
            resources.ApplyResources(this.miProjectInfo, "miProjectInfo");
            this.miProjectInfo.Click += new System.EventHandler(this.miProjectInfo_Click);
            // 
            // miChooseViews
            // 
            this.miChooseViews.Index = 1;
            resources.ApplyResources(this.miChooseViews, "miChooseViews");
            this.miChooseViews.Click += new System.EventHandler(this.miChooseDrawings_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // miSendPartsList
            // 
            this.miSendPartsList.Index = 3;
            resources.ApplyResources(this.miSendPartsList, "miSendPartsList");
            this.miSendPartsList.Click += new System.EventHandler(this.miSendPartsList_Click);
            // 
            // menuItemCatalogs
            // 
            this.menuItemCatalogs.Index = 2;
            this.menuItemCatalogs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCatalogsTexts,
            this.menuItemCatalaguesInstruction,
            this.menuItemCSR});
            resources.ApplyResources(this.menuItemCatalogs, "menuItemCatalogs");
            // 
            // menuItemCatalogsTexts
            // 
            this.menuItemCatalogsTexts.Index = 0;
            resources.ApplyResources(this.menuItemCatalogsTexts, "menuItemCatalogsTexts");
            this.menuItemCatalogsTexts.Click += new System.EventHandler(this.miUsefulTexts_Click);
            // 
            // menuItemCatalaguesInstruction
            // 
            this.menuItemCatalaguesInstruction.Index = 1;
            resources.ApplyResources(this.menuItemCatalaguesInstruction, "menuItemCatalaguesInstruction");
            this.menuItemCatalaguesInstruction.Click += new System.EventHandler(this.miCatalogAndInstructions_Click);
            // 
            // menuItemCSR
            // 
            this.menuItemCSR.Index = 2;
            resources.ApplyResources(this.menuItemCSR, "menuItemCSR");
            this.menuItemCSR.Click += new System.EventHandler(this.menuItemCSR_Click);
            // 
            // menuItemDataBase
            // 
            this.menuItemDataBase.Index = 3;
            this.menuItemDataBase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miCatalog,
            this.miClients});
            resources.ApplyResources(this.menuItemDataBase, "menuItemDataBase");
            // 
            // miCatalog
            // 
            this.miCatalog.Index = 0;
            resources.ApplyResources(this.miCatalog, "miCatalog");
            this.miCatalog.Click += new System.EventHandler(this.miCatalog_Click);
            // 
            // miClients
            // 
            this.miClients.Index = 1;
            resources.ApplyResources(this.miClients, "miClients");
            this.miClients.Click += new System.EventHandler(this.miAddresses_Click);
            // 
            // miHelp
            // 
            this.miHelp.Index = 4;
            this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miAbout});
            resources.ApplyResources(this.miHelp, "miHelp");
            // 
            // miAbout
            // 
            this.miAbout.Index = 0;
            resources.ApplyResources(this.miAbout, "miAbout");
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // echafaudageToolStripMenuItem
            // 
            this.echafaudageToolStripMenuItem.Name = "echafaudageToolStripMenuItem";
            resources.ApplyResources(this.echafaudageToolStripMenuItem, "echafaudageToolStripMenuItem");
            // 
            // listeDeMatérielToolStripMenuItem
            // 
            this.listeDeMatérielToolStripMenuItem.Name = "listeDeMatérielToolStripMenuItem";
            resources.ApplyResources(this.listeDeMatérielToolStripMenuItem, "listeDeMatérielToolStripMenuItem");
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // partsListExportFileDialog
            // 
            resources.ApplyResources(this.partsListExportFileDialog, "partsListExportFileDialog");
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DockBackColor = System.Drawing.Color.Transparent;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.ShowDocumentIcon = true;
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            tabGradient4.EndColor = System.Drawing.Color.Transparent;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.Color.Transparent;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.Color.Transparent;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.Color.Transparent;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Skin = dockPanelSkin1;
            this.dockPanel.ActiveDocumentChanged += new System.EventHandler(this.DockPanel_ActiveDocumentChanged);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.statusStrip);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::BrabeVex.Properties.Settings.Default, "MainFormLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Location = global::BrabeVex.Properties.Settings.Default.MainFormLocation;
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuItem menuItemCSR;
        private System.Windows.Forms.ToolStripButton tsbSendMail;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem miExportMTX;
        public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem echafaudageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeDeMatérielToolStripMenuItem;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItemCatalaguesInstruction;
        private System.Windows.Forms.MenuItem menuItemCatalogs;
        private System.Windows.Forms.MenuItem menuItemCatalogsTexts;
        private System.Windows.Forms.MenuItem menuItemDataBase;
        private System.Windows.Forms.MenuItem miAbout;
        private System.Windows.Forms.MenuItem miCatalog;
        private System.Windows.Forms.MenuItem miClients;
        private System.Windows.Forms.MenuItem miClose;
        private System.Windows.Forms.MenuItem miExport;
        private System.Windows.Forms.MenuItem miFile;
        private System.Windows.Forms.MenuItem miHelp;
        private System.Windows.Forms.MenuItem miNewProject;
        private System.Windows.Forms.MenuItem miOpenProject;
        private System.Windows.Forms.MenuItem miPartsListExport;
        private System.Windows.Forms.MenuItem miPrefs;
        private System.Windows.Forms.MenuItem miPrefsSep;
        private System.Windows.Forms.MenuItem miPrint;
        private System.Windows.Forms.MenuItem miPrintSep;
        private System.Windows.Forms.MenuItem miProject;
        private System.Windows.Forms.MenuItem miProjectInfo;
        private System.Windows.Forms.MenuItem miQuit;
        private System.Windows.Forms.MenuItem miSave;
        private System.Windows.Forms.MenuItem miSaveAs;
        private System.Windows.Forms.MenuItem miSendPartsList;
        private System.Windows.Forms.ToolStripMenuItem mitsNewScaffolding;
        private System.Windows.Forms.ToolStripMenuItem mitsPartsList;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog partsListExportFileDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.ToolStripSplitButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator tssEdit;
        private System.Windows.Forms.ToolStripSeparator tssPrint;
        public System.Windows.Forms.ToolStripStatusLabel tssStatus;
        private System.Windows.Forms.ToolStripSeparator tssView;
        private System.Windows.Forms.ToolStripSeparator tssYourFiles;
        private System.Windows.Forms.ToolStripButton tsbPrintToPDF;
        private System.Windows.Forms.ToolStripButton tsbPrintToRTF;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.MenuItem miExportRTF;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem miExportPDF;
        private System.Windows.Forms.ToolStripSeparator tssZoom;
        private ActionPanel actionPanel;
        private System.Windows.Forms.MenuItem miChooseViews;
        private System.Windows.Forms.ToolStripMenuItem miCircularScaffolding;
        private System.Windows.Forms.MenuItem miExportModel;
        private System.Windows.Forms.MenuItem miImport;
        private System.Windows.Forms.MenuItem miNewPartsList;
        private System.Windows.Forms.MenuItem miNewScaffolding;
        private System.Windows.Forms.OpenFileDialog ofdImport;
    }
}
