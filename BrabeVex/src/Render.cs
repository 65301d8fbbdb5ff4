/*
 * Turns project documents into output: RTF files, saved PDFs, printed pages, and one merged PDF.
 * GenerateDoc reads each checked list item and builds the matching PDFs: the proposal letter, the
 * sales conditions file from Resources, the load calculations, the material list, or scaffolding
 * views. Each generated PDF is saved into a new random temp folder and then reopened in import
 * mode. All their pages are appended, in order, to a new PdfDocument, and every source file except
 * the CGV resource is then deleted. Save and render errors are traced and shown in a message box
 * instead of being thrown.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDoc.Rendering.Printing;
using MigraDoc.RtfRendering;
using PdfSharpCore.Pdf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PdfSharpCore.Pdf.IO;

namespace BrabeVex
{
    /// <summary>
    /// Helper class to generate documents
    /// </summary>
    public class Render
    {
        /// <summary>
        /// Used both to find the sales conditions PDF under Resources and, during the merge, to
        /// recognise that file so it is not deleted.
        /// </summary>
        private const string CGV_FILE_NAME = "CGV.pdf";
        /// <summary>
        /// Rendering the object Documents Serire in Rtf format (Microsoft Word)
        /// </summary>
        /// <param name="migraDoc"></param>
        /// <param name="fbdSelectedPath"></param>
        /// <param name="docType"></param>
        public static void RenderToRTF(Document migraDoc, string fbdSelectedPath, string docType)
        {
            try
            {
                // For example, a folder "out" and docType "Quote" give "out\Quote.rtf".
                string fileName = Path.Combine(fbdSelectedPath, docType + ".rtf");
                RtfDocumentRenderer rtf = new RtfDocumentRenderer();
                rtf.Render(migraDoc, fileName, null);
            }
            catch (Exception ex)
            {
                // The exception is logged and shown to the user but not rethrown, so callers get
                // no sign of failure.
                Trace.WriteLine(ex);
                MessageBox.Show(ex.Message, BrabeVexStrings.ErrorOccured,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rendering the object Documents Serire in PDF format
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string RenderToPDF(MigraDocCore.Rendering.PdfDocumentRenderer pdf, string path, string fileName)
        {
            try
            {
                // The caller must set pdf.Document first; PdfDocument holds the rendered pages
                // only after this call.
                pdf.RenderDocument();
                // The parameter is replaced by the full path, so the return value is the saved
                // file's location.
                fileName = Path.Combine(path, fileName + ".pdf");
                pdf.PdfDocument.Save(fileName);
                return fileName;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show(ex.Message, BrabeVexStrings.ErrorOccured,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // An empty string is returned only after a failure, once the error has been shown.
            return string.Empty;
        }

        /// <summary>
        /// Overload for a PdfSharp document that is already built: there is no render step, but the
        /// path rule and the empty-string result on failure are the same.
        /// </summary>
        public static string RenderToPDF(PdfDocument pdf, string path, string fileName)
        {
            try
            {
                //https://pdfsharp.codeplex.com/workitem/16416
                //https://foxlearn.com/Post/read/41/C-Merge-pdf-files-into-one-pdf
                fileName = Path.Combine(path, fileName + ".pdf");
                pdf.Save(fileName);
                return fileName;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show(ex.Message, BrabeVexStrings.ErrorOccured,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return string.Empty;
        }

        /// <summary>
        /// Print your Documents Serire
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="printDialog"></param>
        public static void Print(Document doc, PrintDialog printDialog)
        {
            MigraDocCore.Rendering.DocumentRenderer renderer = new MigraDocCore.Rendering.DocumentRenderer(doc);
            // Lays out the pages before the print document is given the renderer.
            renderer.PrepareDocument();
            MigraDocPrintDocument printDoc = new MigraDocPrintDocument
            {
                Renderer = renderer,
                PrinterSettings = printDialog.PrinterSettings
            };
            // Attaches this print document to the dialog; the printer settings were taken from the
            // same dialog above.
            printDialog.Document = printDoc;
            printDoc.Print();
        }

        /// <summary>
        /// Builds the label a checked item carries for a parts list variant, for example
        /// ExportType.Label gives PartsListPageTitle followed by " (Label)".
        /// </summary>
        public static string GetPartListExportType(ExportType exportType)
        {
            return BrabeVexStrings.PartsListPageTitle + " (" + exportType.ToString() + ")";
        }

        public static PdfDocument GenerateDoc(CheckedListBox.CheckedItemCollection checkedItems)
        {
            // Fails before any temp folder is created when no project is open.
            if (Application.ProjectManager.ActiveProject == null)
            {
                throw new ApplicationException("Pas de projet actif");
            }

            // A random folder name under the system temp path keeps this call's files apart, since
            // files are named by page titles.
            string tempDirPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirPath);

            List<PdfDocument> pdfFiles = new List<PdfDocument>();
            // Every test below is a separate if, so one item can add several PDFs, and pdfFiles
            // follows the order of the checked items.
            foreach (string item in checkedItems)
            {
                if (item == BrabeVexStrings.BusinessProposal)
                {
                    MigraDocCore.Rendering.PdfDocumentRenderer pdfEstimateLetter = new MigraDocCore.Rendering.PdfDocumentRenderer(unicode: true);
                    LetterServices.EstimateLetter estimateLetter = new LetterServices.EstimateLetter();
                    pdfEstimateLetter.Document = estimateLetter.MakeDoc();
                    // Import mode is what lets the pages later be added to another PdfDocument.
                    pdfFiles.Add(
                        PdfReader.Open(RenderToPDF(pdfEstimateLetter, tempDirPath, BrabeVexStrings.BusinessProposal),
                        PdfDocumentOpenMode.Import));
                }

                if (item == BrabeVexStrings.ConditionOfSaleAndRental)
                {
                    //__________ CGV __________
                    string fullPathCGV = Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", CGV_FILE_NAME);
                    // If the resource file is missing, the item adds nothing and no error is
                    // shown.
                    if (File.Exists(fullPathCGV))
                    {
                        pdfFiles.Add(PdfReader.Open(fullPathCGV, PdfDocumentOpenMode.Import));
                    }
                    //__________________________
                }

                if (item == BrabeVexStrings.CalculationsLoadsPageTitle)
                {
                    //__________ Calculation __________
                    MigraDocCore.Rendering.PdfDocumentRenderer pdfCalculationsLoads = new MigraDocCore.Rendering.PdfDocumentRenderer(unicode: true);
                    CalculationsServices.CalculationsLoads calculationsLoads = new CalculationsServices.CalculationsLoads();
                    pdfCalculationsLoads.Document = calculationsLoads.MakeDoc();
                    pdfFiles.Add(
                        PdfReader.Open(RenderToPDF(pdfCalculationsLoads, tempDirPath, BrabeVexStrings.CalculationsLoadsPageTitle), PdfDocumentOpenMode.Import));
                    //__________________________
                }

                // The plain title and the Label, Offer and colour variants all produce the same material list. All
                // are saved under the plain title, so checking several writes the same temp path
                // again.
                if (item == BrabeVexStrings.PartsListPageTitle
                    || item == GetPartListExportType(ExportType.Label) || item == GetPartListExportType(ExportType.Offer) || item == GetPartListExportType(ExportType.PartList_FullColor) || item == GetPartListExportType(ExportType.PartList_Color) || item == GetPartListExportType(ExportType.PartList_BlackWhite))
                {
                    //__________ Material list __________
                    MigraDocCore.Rendering.PdfDocumentRenderer pdf = new MigraDocCore.Rendering.PdfDocumentRenderer(unicode: true);
                    PartsListServices.MaterialList materialList = new PartsListServices.MaterialList();
                    pdf.Document = materialList.MakeDoc();
                    pdfFiles.Add(
                        PdfReader.Open(RenderToPDF(pdf, tempDirPath, BrabeVexStrings.PartsListPageTitle), PdfDocumentOpenMode.Import));
                    //__________________________
                }

                // Items are matched only against views of the first scaffolding, and only when at
                // least one scaffolding exists.
                if (Application.ProjectManager.ActiveProject.Scaffoldings.Count > 0)
                {
                    foreach (View view in Application.ProjectManager.ActiveProject.Scaffoldings[0].Views)
                    {
                        if (item == view.LocalName)
                        {
                            // Each matching view is drawn from the display list of the 3D model
                            // window, which FindOrCreateView may have to create.
                            DrawingServices.DrawingRenderer drawingRenderer = new DrawingServices.DrawingRenderer(((ModelWindow)Application.MainWindow.FindOrCreateView(ViewType.Model3d)).view.DisplayList, view, Application.ProjectManager.ActiveProject);
                            PdfDocument pdf = drawingRenderer.MakePDFDoc();
                            pdfFiles.Add(
                                PdfReader.Open(RenderToPDF(pdf, tempDirPath, view.LocalName), PdfDocumentOpenMode.Import));
                        }
                    }
                }
            }

            // Null means no checked item produced a PDF; the caller must handle it.
            if (pdfFiles.Count == 0)
                return null;

            PdfDocument outputDocument = new PdfDocument();
            foreach (PdfDocument document in pdfFiles)
            {
                // Pages are appended per source document in list order, so the merged file follows
                // the checked item order.
                for (int i = 0; i < document.PageCount; i++)
                {
                    outputDocument.AddPage(document.Pages[i]);
                }

                // The check uses the file name only, so the CGV resource keeps its file while
                // generated temp files are removed after their pages are copied.
                if (Path.GetFileName(document.FullPath) != CGV_FILE_NAME)
                {

                    //_____________ Delete temporary pdf file _____________
                    //CGV must not be deleted!!
                    try
                    {
                        if (File.Exists(document.FullPath))
                        {
                            File.Delete(document.FullPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is reported, but merging goes on with the next document.
                        Trace.WriteLine(ex);
                        MessageBox.Show(ex.Message, BrabeVexStrings.ErrorOccured,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    //______________________________________________
                }

            }
            // The merged document is returned unsaved; the caller decides where to write it, for
            // example through RenderToPDF.
            return outputDocument;
        }
    }
}
