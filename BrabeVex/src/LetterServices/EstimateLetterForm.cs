/*
 * Keeps the document it previews in a field: the constructor stores the one it hands to the base
 * preview, and UpdateProjectData replaces it with a newly built letter before writing it out
 * through WriteContent.
 */
using MigraDocCore.DocumentObjectModel;

namespace BrabeVex.LetterServices
{
    /// <summary>
    /// Docked preview window for the proposal letter; it can float or dock as a document.
    /// </summary>
    public class EstimateLetterForm : Documents.MigraDocPreviewForm
    {

        Document doc;

        private System.ComponentModel.IContainer components;

        public EstimateLetterForm(Document doc): base(doc) {
            InitializeComponent();
            this.doc = doc;
        }

        /// <summary>
        /// Rebuilds the letter from whatever project is active now and shows it, replacing the
        /// document passed to the constructor.
        /// </summary>
        public void UpdateProjectData()
        {
            var estimateLetter = new EstimateLetter();
            // When the active project does not ask for a business proposal, MakeDoc returns only
            // the page setup and content section, so the preview shows no letter body.
            doc = estimateLetter.MakeDoc();
            WriteContent(this.doc);
        }

        public override ViewType ViewType { get { return ViewType.EstimateLetter; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EstimateLetterForm));
            this.toolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(681, 692);
            // 
            // EstimateLetterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 692);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EstimateLetterForm";
            this.Text = "EstimateLetterForm";
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
