namespace BrabeVex
{
    partial class ActionPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionPanel));
            this.tsScaffolding = new System.Windows.Forms.ToolStrip();
            this.tslScaffoldingTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsbAddBay = new System.Windows.Forms.ToolStripButton();
            this.tsbAddLevel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbModelExport = new System.Windows.Forms.ToolStripButton();
            this.tsbMtxExport = new System.Windows.Forms.ToolStripButton();
            this.tsPartsList = new System.Windows.Forms.ToolStrip();
            this.tslPartsListTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsbEditProjectPartsList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTxtExport = new System.Windows.Forms.ToolStripButton();
            this.tsbExcelExport = new System.Windows.Forms.ToolStripButton();
            this.tsbCsvExport = new System.Windows.Forms.ToolStripButton();
            this.tsProject = new System.Windows.Forms.ToolStrip();
            this.tslBusinessProposalTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsbEditProjectBusinessProposal = new System.Windows.Forms.ToolStripButton();
            this.tsDrawing = new System.Windows.Forms.ToolStrip();
            this.tslDrawingTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsbDeleteDrawing = new System.Windows.Forms.ToolStripButton();
            this.tsScaffolding.SuspendLayout();
            this.tsPartsList.SuspendLayout();
            this.tsProject.SuspendLayout();
            this.tsDrawing.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsScaffolding
            // 
            this.tsScaffolding.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsScaffolding.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslScaffoldingTitle,
            this.tsbAddBay,
            this.tsbAddLevel,
            this.toolStripSeparator2,
            this.tsbModelExport,
            this.tsbMtxExport});
            this.tsScaffolding.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsScaffolding.Location = new System.Drawing.Point(0, 232);
            this.tsScaffolding.Name = "tsScaffolding";
            this.tsScaffolding.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsScaffolding.Size = new System.Drawing.Size(184, 156);
            this.tsScaffolding.TabIndex = 0;
            this.tsScaffolding.Text = "toolStrip";
            // 
            // tslScaffoldingTitle
            // 
            this.tslScaffoldingTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.tslScaffoldingTitle.Name = "tslScaffoldingTitle";
            this.tslScaffoldingTitle.Padding = new System.Windows.Forms.Padding(3);
            this.tslScaffoldingTitle.Size = new System.Drawing.Size(182, 21);
            this.tslScaffoldingTitle.Text = "Echafaudage";
            // 
            // tsbAddBay
            // 
            this.tsbAddBay.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddBay.Image")));
            this.tsbAddBay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddBay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddBay.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbAddBay.Name = "tsbAddBay";
            this.tsbAddBay.Padding = new System.Windows.Forms.Padding(5);
            this.tsbAddBay.Size = new System.Drawing.Size(172, 30);
            this.tsbAddBay.Text = "Ajouter une travée";
            this.tsbAddBay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbAddLevel
            // 
            this.tsbAddLevel.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddLevel.Image")));
            this.tsbAddLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddLevel.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbAddLevel.Name = "tsbAddLevel";
            this.tsbAddLevel.Padding = new System.Windows.Forms.Padding(5);
            this.tsbAddLevel.Size = new System.Drawing.Size(172, 30);
            this.tsbAddLevel.Text = "Ajouter un niveau";
            this.tsbAddLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
            // 
            // tsbModelExport
            // 
            this.tsbModelExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbModelExport.Image")));
            this.tsbModelExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbModelExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbModelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModelExport.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbModelExport.Name = "tsbModelExport";
            this.tsbModelExport.Padding = new System.Windows.Forms.Padding(5);
            this.tsbModelExport.Size = new System.Drawing.Size(172, 30);
            this.tsbModelExport.Text = "Exporter au format TXT";
            this.tsbModelExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbMtxExport
            // 
            this.tsbMtxExport.Image = global::BrabeVex.Properties.Resources.Text;
            this.tsbMtxExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbMtxExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMtxExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMtxExport.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbMtxExport.Name = "tsbMtxExport";
            this.tsbMtxExport.Padding = new System.Windows.Forms.Padding(5);
            this.tsbMtxExport.Size = new System.Drawing.Size(172, 30);
            this.tsbMtxExport.Text = "Exporter vers MTX";
            this.tsbMtxExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsPartsList
            // 
            this.tsPartsList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPartsList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslPartsListTitle,
            this.tsbEditProjectPartsList,
            this.toolStripSeparator3,
            this.tsbTxtExport,
            this.tsbExcelExport,
            this.tsbCsvExport});
            this.tsPartsList.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsPartsList.Location = new System.Drawing.Point(0, 76);
            this.tsPartsList.Name = "tsPartsList";
            this.tsPartsList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsPartsList.Size = new System.Drawing.Size(184, 156);
            this.tsPartsList.TabIndex = 1;
            this.tsPartsList.Text = "toolStrip1";
            // 
            // tslPartsListTitle
            // 
            this.tslPartsListTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.tslPartsListTitle.Name = "tslPartsListTitle";
            this.tslPartsListTitle.Padding = new System.Windows.Forms.Padding(3);
            this.tslPartsListTitle.Size = new System.Drawing.Size(182, 21);
            this.tslPartsListTitle.Text = "Liste de matériel";
            // 
            // tsbEditProjectPartsList
            // 
            this.tsbEditProjectPartsList.Image = global::BrabeVex.Properties.Resources.LetterTab;
            this.tsbEditProjectPartsList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbEditProjectPartsList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditProjectPartsList.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbEditProjectPartsList.Name = "tsbEditProjectPartsList";
            this.tsbEditProjectPartsList.Padding = new System.Windows.Forms.Padding(5);
            this.tsbEditProjectPartsList.Size = new System.Drawing.Size(172, 30);
            this.tsbEditProjectPartsList.Text = "Modifier la liste";
            this.tsbEditProjectPartsList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
            // 
            // tsbTxtExport
            // 
            this.tsbTxtExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbTxtExport.Image")));
            this.tsbTxtExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbTxtExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbTxtExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTxtExport.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbTxtExport.Name = "tsbTxtExport";
            this.tsbTxtExport.Padding = new System.Windows.Forms.Padding(5);
            this.tsbTxtExport.Size = new System.Drawing.Size(172, 30);
            this.tsbTxtExport.Text = "Exporter au format TXT";
            this.tsbTxtExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbExcelExport
            // 
            this.tsbExcelExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbExcelExport.Image")));
            this.tsbExcelExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbExcelExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExcelExport.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbExcelExport.Name = "tsbExcelExport";
            this.tsbExcelExport.Padding = new System.Windows.Forms.Padding(5);
            this.tsbExcelExport.Size = new System.Drawing.Size(172, 30);
            this.tsbExcelExport.Text = "Exporter au format Excel";
            this.tsbExcelExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbCsvExport
            // 
            this.tsbCsvExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbCsvExport.Image")));
            this.tsbCsvExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbCsvExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCsvExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCsvExport.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbCsvExport.Name = "tsbCsvExport";
            this.tsbCsvExport.Padding = new System.Windows.Forms.Padding(5);
            this.tsbCsvExport.Size = new System.Drawing.Size(172, 30);
            this.tsbCsvExport.Text = "Exporter au format CSV";
            this.tsbCsvExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsProject
            // 
            this.tsProject.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslBusinessProposalTitle,
            this.tsbEditProjectBusinessProposal});
            this.tsProject.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsProject.Location = new System.Drawing.Point(0, 0);
            this.tsProject.Name = "tsProject";
            this.tsProject.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsProject.Size = new System.Drawing.Size(184, 76);
            this.tsProject.TabIndex = 2;
            this.tsProject.Text = "toolStrip";
            // 
            // tslBusinessProposalTitle
            // 
            this.tslBusinessProposalTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.tslBusinessProposalTitle.Name = "tslBusinessProposalTitle";
            this.tslBusinessProposalTitle.Padding = new System.Windows.Forms.Padding(3);
            this.tslBusinessProposalTitle.Size = new System.Drawing.Size(182, 21);
            this.tslBusinessProposalTitle.Text = "Projet";
            // 
            // tsbEditProjectBusinessProposal
            // 
            this.tsbEditProjectBusinessProposal.Image = global::BrabeVex.Properties.Resources.IconeBelvozaVellavoDalvatra16;
            this.tsbEditProjectBusinessProposal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbEditProjectBusinessProposal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditProjectBusinessProposal.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbEditProjectBusinessProposal.Name = "tsbEditProjectBusinessProposal";
            this.tsbEditProjectBusinessProposal.Padding = new System.Windows.Forms.Padding(5);
            this.tsbEditProjectBusinessProposal.Size = new System.Drawing.Size(172, 30);
            this.tsbEditProjectBusinessProposal.Text = "Modifier le projet";
            this.tsbEditProjectBusinessProposal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsDrawing
            // 
            this.tsDrawing.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDrawing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslDrawingTitle,
            this.tsbDeleteDrawing});
            this.tsDrawing.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsDrawing.Location = new System.Drawing.Point(0, 388);
            this.tsDrawing.Name = "tsDrawing";
            this.tsDrawing.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDrawing.Size = new System.Drawing.Size(184, 57);
            this.tsDrawing.TabIndex = 3;
            this.tsDrawing.Text = "toolStrip1";
            // 
            // tslDrawingTitle
            // 
            this.tslDrawingTitle.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.tslDrawingTitle.Name = "tslDrawingTitle";
            this.tslDrawingTitle.Padding = new System.Windows.Forms.Padding(3);
            this.tslDrawingTitle.Size = new System.Drawing.Size(182, 21);
            this.tslDrawingTitle.Text = "Projet";
            // 
            // tsbDeleteDrawing
            // 
            this.tsbDeleteDrawing.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteDrawing.Image")));
            this.tsbDeleteDrawing.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbDeleteDrawing.ImageTransparentColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tsbDeleteDrawing.Margin = new System.Windows.Forms.Padding(5, 1, 5, 0);
            this.tsbDeleteDrawing.Name = "tsbDeleteDrawing";
            this.tsbDeleteDrawing.Padding = new System.Windows.Forms.Padding(5);
            this.tsbDeleteDrawing.Size = new System.Drawing.Size(172, 30);
            this.tsbDeleteDrawing.Text = "Supprimer ce plan";
            this.tsbDeleteDrawing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 477);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.tsDrawing);
            this.Controls.Add(this.tsScaffolding);
            this.Controls.Add(this.tsPartsList);
            this.Controls.Add(this.tsProject);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ActionPanel";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.Text = "Actions";
            this.Load += new System.EventHandler(this.ActionPanel_Load);
            this.tsScaffolding.ResumeLayout(false);
            this.tsScaffolding.PerformLayout();
            this.tsPartsList.ResumeLayout(false);
            this.tsPartsList.PerformLayout();
            this.tsProject.ResumeLayout(false);
            this.tsProject.PerformLayout();
            this.tsDrawing.ResumeLayout(false);
            this.tsDrawing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsScaffolding;
        private System.Windows.Forms.ToolStripButton tsbAddBay;
        private System.Windows.Forms.ToolStripButton tsbAddLevel;
        private System.Windows.Forms.ToolStripLabel tslScaffoldingTitle;
        private System.Windows.Forms.ToolStrip tsPartsList;
        private System.Windows.Forms.ToolStripLabel tslPartsListTitle;
        private System.Windows.Forms.ToolStripButton tsbExcelExport;
        private System.Windows.Forms.ToolStripButton tsbTxtExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbModelExport;
        private System.Windows.Forms.ToolStrip tsProject;
        private System.Windows.Forms.ToolStripLabel tslBusinessProposalTitle;
        private System.Windows.Forms.ToolStripButton tsbEditProjectBusinessProposal;
        private System.Windows.Forms.ToolStripButton tsbEditProjectPartsList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStrip tsDrawing;
        private System.Windows.Forms.ToolStripLabel tslDrawingTitle;
        private System.Windows.Forms.ToolStripButton tsbDeleteDrawing;
        private System.Windows.Forms.ToolStripButton tsbCsvExport;
        private System.Windows.Forms.ToolStripButton tsbMtxExport;
    }
}
