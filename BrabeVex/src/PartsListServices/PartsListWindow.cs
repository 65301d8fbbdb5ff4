using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using BrabeVex.Documents;
using WeifenLuo.WinFormsUI.Docking;
using System.Resources;

namespace BrabeVex.PartsListServices
{
    public class PartsListWindow : MigraDocPreviewForm
    {
        private MigraDocCore.DocumentObjectModel.Document doc;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public override ViewType ViewType
        {
            get { return ViewType.PartsList; }
        }

        /// <summary>
        /// -1 forces a build on the first update.
        /// </summary>
        private int partsListRevision = -1;
        /// <summary>
        /// The list the preview was built from, so a switch to another project rebuilds it.
        /// </summary>
        private PartsList partsList;
        public PartsListWindow(MigraDocCore.DocumentObjectModel.Document doc)
            : base(doc)
        {
            InitializeComponent();

            this.doc = doc;
        }

        /// <summary>
        /// Rebuilds the preview from the active project only when its parts list revision has
        /// changed.
        /// </summary>
        public void UpdateContent()
        {
            if (Application.ProjectManager.ActiveProject == null)
            {
                // Throws rather than showing an empty list when no project is open.
                throw new ApplicationException
                    (BrabeVexStrings.NoActiveProject);
            }

            // The list and its revision number are compared, so a switch to another project
            // rebuilds the preview even when its revision is the same.
            if (partsList == Application.ProjectManager.ActiveProject.PartsList && partsListRevision ==
                Application.ProjectManager.ActiveProject.PartsList.Revision)
            {
                // Don't waste time re-generating the document if nothing
                // has changed.
                return;
            }

            MaterialList materialList = new MaterialList();

            doc = materialList.MakeDoc();

            WriteContent(doc);

            // Records the list and its revision only once built, so if the build throws, the next
            // call with that revision builds again.
            partsList = Application.ProjectManager.ActiveProject.PartsList;
            partsListRevision =
                Application.ProjectManager.ActiveProject.PartsList.Revision;
        }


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartsListWindow));
            this.toolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(681, 692);
            // 
            // PartsListWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 692);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
                        | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PartsListWindow";
            this.Text = "PartsListForm";
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
