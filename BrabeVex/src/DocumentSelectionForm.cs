/*
 * A modal dialog lets the user tick which documents to output, then prints them, saves them as one
 * PDF, or writes RTF files, depending on the export type fixed at construction. The Load handler
 * fills the checked list with display strings: the parts list, and for scaffolding projects the
 * calculations page and the first scaffolding's view names. The FormClosing handler reads the
 * ticked strings back and compares them with those same strings to choose what to render, so both
 * handlers must use identical text. Validation failures and some cancelled sub-dialogs set
 * e.Cancel, which keeps the dialog open for another try.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PdfSharpCore.Pdf;
using BrabeVex.CalculationsServices;
using BrabeVex.LetterServices;
using BrabeVex.PartsListServices;

namespace BrabeVex
{
    public class DocumentSelectionForm : Form
    {
        /// <summary>
        /// One instance lives as long as the form, so the printer and settings picked once apply to
        /// every document printed in the loop below.
        /// </summary>
        private readonly PrintDialog printDialog = new PrintDialog();
        /// <summary>
        /// Set once in the constructor, it decides both which entries Load offers and which branch
        /// FormClosing runs.
        /// </summary>
        private readonly PrintExportType exportType;

        public DocumentSelectionForm(PrintExportType exportType)
        {
            this.exportType = exportType;
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every close attempt; setting e.Cancel to true vetoes the close and leaves the
        /// selection on screen.
        /// </summary>
        private void DocumentSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel comes from btCancel or Escape through CancelButton; nothing is checked or
            // rendered then.
            if (DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // With nothing ticked, the dialog refuses to close so that OK always has work to do.
            if (clbSheet.CheckedItems.Count < 1)
            {
                MessageBox.Show(BrabeVexStrings.NeedToSelectOne, BrabeVexStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
                return;
            }

            switch (exportType)
            {
                case PrintExportType.Print:
                    // Asks for the newer Windows print dialog style instead of the older one.
                    printDialog.UseEXDialog = true;
                    // Cancelling the printer choice returns without setting e.Cancel, so the form
                    // still closes with OK but nothing is printed.
                    if (printDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (string documentSheet in clbSheet.CheckedItems)
                    {
                        if (documentSheet == BrabeVexStrings.BusinessProposal)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var est = new EstimateLetter();
                            Render.Print(est.MakeDoc(), printDialog);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                        if (documentSheet == BrabeVexStrings.CalculationsLoadsPageTitle)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var cal = new CalculationsLoads();
                            Render.Print(cal.MakeDoc(), printDialog);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                        if (documentSheet == BrabeVexStrings.PartsListPageTitle)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var mat = new MaterialList();
                            Render.Print(mat.MakeDoc(), printDialog);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                        // Only scaffolding projects have drawing views to match; the project is
                        // checked again for each ticked item.
                        if (Application.ProjectManager.ActiveProject != null && Application.ProjectManager.ActiveProject.Type == ProjectType.Scaffolding)
                        {
                            // ReSharper disable once LoopCanBeConvertedToQuery
                            foreach (View viewScaff in Application.ProjectManager.ActiveProject.Scaffoldings[0].Views)
                            {
                                // Each ticked name is compared with the local names of the first
                                // scaffolding's views only. This matches how
                                // DocumentSelectionForm_Load built the list.
                                if (documentSheet == viewScaff.LocalName)
                                {
                                    var wait = UseWaitCursor; // first save current behaviour
                                    UseWaitCursor = true; // display the waiting mouse
                                    // FindOrCreateView may create the 3D model window if it is not
                                    // open, and its display list supplies the geometry the
                                    // renderer draws for this view.
                                    var drawingRenderer = new DrawingServices.DrawingRenderer(((ModelWindow)Application.MainWindow.FindOrCreateView(ViewType.Model3d)).view.DisplayList, viewScaff, Application.ProjectManager.ActiveProject);
                                    drawingRenderer.Print(printDialog);
                                    UseWaitCursor = wait; // restore previous behaviour
                                }
                            }
                        }
                    }
                    break;

                case PrintExportType.PDF:
                    // Ticking both the business proposal and the parts list for PDF is refused,
                    // and the dialog stays open so the user can untick one.
                    if (clbSheet.CheckedItems.Contains(BrabeVexStrings.BusinessProposal) && clbSheet.CheckedItems.Contains(BrabeVexStrings.PartsListPageTitle))
                    {
                        MessageBox.Show(BrabeVexStrings.PartsListInside, BrabeVexStrings.PartsListCloned, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Cancel = true;
                        return;
                    }
                    // The suggested file name is the project name, or the Project string when that
                    // name is null or empty.
                    var sfd = new SaveFileDialog
                              {
                                  Filter = BrabeVexStrings.PdfFilter,
                                  FileName = String.IsNullOrEmpty(Application.ProjectManager.ActiveProject.Name)
                                      ? BrabeVexStrings.Project
                                      : Application.ProjectManager.ActiveProject.Name
                              };
                    // GetDirectoryName drops the last path segment, so a startup path of
                    // C:\App\bin gives an initial folder of C:\App.
                    sfd.InitialDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
                    // Unlike the print branch, cancelling the save dialog keeps this form open.
                    if (sfd.ShowDialog() == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // All ticked strings are passed together, so the ticked sheets end up in one
                    // PDF document rather than one file each.
                    PdfDocument pdfDoc = Render.GenerateDoc(clbSheet.CheckedItems);
                    string pdfFile = sfd.FileName;
                    try
                    {
                        // Saving fails with IOException when the target file is locked, typically
                        // because a viewer still has it open.
                        pdfDoc.Save(pdfFile);
                    }
                    catch (IOException)
                    {
                        MessageBox.Show("Le fichier " + pdfFile + " ne peut pas étre généré car il est en cours d'utilisation par un autre processus.\nIl est certainement ouvert dans le visualisateur de fichiers PDF.\n\nFermez le ou choisissez un autre nom de fichier.", BrabeVexStrings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Keeping the form open lets the user close the viewer or pick another
                        // name; break leaves the switch, so Process.Start is skipped.
                        e.Cancel = true;
                        break;
                    }
                    try
                    {
                        // Opens the saved file with whatever program the system associates with
                        // it; a failure there is only traced, because the file is already written.
                        Process.Start(pdfFile);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                    break;
                case PrintExportType.RTF:
                    // The folder browser starts in the same parent-of-startup folder as the PDF
                    // save dialog.
                    var fbd = new FolderBrowserDialog
                              {
                                  SelectedPath = Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath),
                                  Description = String.Format(BrabeVexStrings.FolderToExport, "RTF")
                              };
                    if (fbd.ShowDialog() == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Each ticked document is written into the chosen folder, with its title
                    // string passed as the name to use.
                    foreach (string documentSheet in clbSheet.CheckedItems)
                    {
                        if (documentSheet == BrabeVexStrings.BusinessProposal)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var est = new EstimateLetter();
                            Render.RenderToRTF(est.MakeDoc(), fbd.SelectedPath, BrabeVexStrings.BusinessProposal);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                        if (documentSheet == BrabeVexStrings.CalculationsLoadsPageTitle)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var cal = new CalculationsLoads();
                            Render.RenderToRTF(cal.MakeDoc(), fbd.SelectedPath, BrabeVexStrings.CalculationsLoadsPageTitle);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                        if (documentSheet == BrabeVexStrings.PartsListPageTitle)
                        {
                            var wait = UseWaitCursor; // first save current behaviour
                            UseWaitCursor = true; // display the waiting mouse
                            var mat = new MaterialList();
                            Render.RenderToRTF(mat.MakeDoc(), fbd.SelectedPath, BrabeVexStrings.PartsListPageTitle);
                            UseWaitCursor = wait; // restore previous behaviour
                        }
                    }
                    break;
            }
        }

        public enum PrintExportType
        {
            Print, PDF, RTF
        }

        /// <summary>
        /// Rebuilds the list each time the form loads; BeginUpdate stops repainting while items are
        /// added, and the finally block makes sure EndUpdate runs even if reading the project
        /// throws.
        /// </summary>
        private void DocumentSelectionForm_Load(object sender, EventArgs e)
        {
            clbSheet.Items.Clear();
            clbSheet.BeginUpdate();
            try
            {
                Project currentProject = Application.ProjectManager.ActiveProject;
                // The parts list is always added first, so it sits at index 0, which the
                // single-entry check below depends on.
                clbSheet.Items.Add(BrabeVexStrings.PartsListPageTitle, false);
                if (currentProject != null && currentProject.Type == ProjectType.Scaffolding)
                {
                    // RTF export never lists the calculations page.
                    if (PrintExportType.RTF != exportType)
                    {
                        clbSheet.Items.Add(BrabeVexStrings.CalculationsLoadsPageTitle, false);
                    }
                    var views = currentProject.Scaffoldings[0].Views;
                    // Drawing views are listed only for PDF and print; the 3D model view is left
                    // out by comparing its local name.
                    if (exportType == PrintExportType.PDF || exportType == PrintExportType.Print)
                    {
                        foreach (View view in views)
                        {
                            if (view.LocalName != BrabeVexStrings.Model3dPageTitle)
                            {
                                clbSheet.Items.Add(view.LocalName, false);
                            }
                        }
                    }
                }
                // When the parts list is the only entry, as for non-scaffolding projects or RTF
                // export, it is ticked in advance so OK works straight away.
                if (clbSheet.Items.Count == 1)
                {
                    clbSheet.SetItemCheckState(0, CheckState.Checked);
                }
            }
            finally
            {
                clbSheet.EndUpdate();
            }
        }

        #region Zone Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; it is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.clbSheet = new System.Windows.Forms.CheckedListBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbSheet
            // 
            this.clbSheet.CheckOnClick = true;
            this.clbSheet.FormattingEnabled = true;
            this.clbSheet.Location = new System.Drawing.Point(12, 10);
            this.clbSheet.Name = "clbSheet";
            this.clbSheet.Size = new System.Drawing.Size(260, 124);
            this.clbSheet.TabIndex = 0;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(197, 140);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "&Annuler";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(116, 140);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // DocumentSelectionForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(284, 175);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.clbSheet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentSelectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choix des documents";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DocumentSelectionForm_FormClosing);
            this.Load += new System.EventHandler(this.DocumentSelectionForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Filled by Load with plain strings; FormClosing casts each checked item to string, so
        /// only strings may be added.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbSheet;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;

        #endregion
    }
}
