/*
 * Renders the parts list and loads documents of a default project through the program's Render
 * helpers, then reads the PDFs back with the external pdftotext tool. Text is compared with all
 * whitespace removed because extraction splits and spaces words unpredictably. Each instance
 * creates its own temporary folder and makes a new default project the active project, which
 * MakeDoc reads since it takes no project. The catalogue is loaded into Program unless it already
 * has one and Part.LoadData is set. Printing goes to a CUPS queue named PDF, and the test polls
 * that queue's output folder for the finished file.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BrabeVex.CalculationsServices;
using BrabeVex.Documents;
using BrabeVex.PartsListServices;
using MigraDoc.Rendering.Printing;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using Xunit;
using Document = MigraDocCore.DocumentObjectModel.Document;

namespace BrabeVex.Tests
{
	/// <summary>
	/// Parts list and loads documents, rendered, merged, exported and printed as the program does.
	/// </summary>
	public class DocumentsTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "BrabeVexDocs" + Guid.NewGuid().ToString("N"));
		private readonly Project project;

		public DocumentsTests()
		{
			Directory.CreateDirectory(folder);
			LoadCatalogue();
			project = Project.CreateDefaultScaffolding();
			project.Name = "Essai documents";
			// The documents take their data from the active project, so it must be set before any
			// MakeDoc call.
			BrabeVex.Application.ProjectManager.ActiveProject = project;
		}

		public void Dispose()
		{
			// Cleared so later tests do not render this instance's project.
			BrabeVex.Application.ProjectManager.ActiveProject = null;
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Reads the shipped catalog.xml and hooks Program's LoadPartData, as Program does.
		/// </summary>
		internal static void LoadCatalogue()
		{
			var program = typeof(Project).Assembly.GetType("BrabeVex.Program");
			var field = program.GetField("catalog", BindingFlags.NonPublic | BindingFlags.Static);
			// Skipped when Program already has a catalogue and a loader, for example one set up by
			// another test class.
			if (field.GetValue(null) != null && Part.LoadData != null)
				return;
			var catalog = new DatasetCatalog();
			// Reads catalog.xml from the program assembly's folder only, without searching parent
			// folders.
			catalog.ReadXml(Path.Combine(Path.GetDirectoryName(typeof(Project).Assembly.Location), "catalog.xml"));
			field.SetValue(null, catalog);
			// Binds Program's private static LoadPartData to the delegate type. A signature
			// mismatch would make CreateDelegate throw.
			Part.LoadData = (Part.LoadDataDelegate)Delegate.CreateDelegate(typeof(Part.LoadDataDelegate),
				program.GetMethod("LoadPartData", BindingFlags.NonPublic | BindingFlags.Static));
		}

		internal static string PdfText(string pdfFile)
		{
			// The "-" output argument makes pdftotext write to standard output. UseShellExecute
			// must be false to redirect it, and the path is quoted to allow spaces.
			var psi = new ProcessStartInfo("pdftotext", "\"" + pdfFile + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process process = Process.Start(psi))
			{
				// The output is read to the end before WaitForExit, so a full pipe cannot stall
				// the child process.
				string text = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return text;
			}
		}

		private static string NoSpaces(string text)
		{
			// \s also matches non-breaking spaces, so group separators written as spaces vanish on
			// both sides of a comparison.
			return Regex.Replace(text, @"\s", "");
		}

		private string RenderToPdf(Document doc, string name)
		{
			// The true argument asks the renderer for Unicode text, so accented names reach the
			// PDF.
			var pdf = new PdfDocumentRenderer(true) { Document = doc };
			// The returned path is the written PDF, used for text and page checks.
			return Render.RenderToPDF(pdf, folder, name);
		}

		private static int PageCount(string pdfFile)
		{
			// Import mode opens the file only to read its page count.
			return PdfReader.Open(pdfFile, PdfDocumentOpenMode.Import).PageCount;
		}

		[Fact]
		public void MaterialList_RendersBothCompanyNamesPartCodesAndTotalWeight()
		{
			project.UserCompany = new Address { Name = "Loueur SA", City = "Lyon" };
			project.InstallCompany = new Address { Name = "Monteur SARL", City = "Nice" };
			string text = NoSpaces(PdfText(RenderToPdf(new MaterialList().MakeDoc(), "parts")));

			Assert.Contains("LoueurSA", text);
			Assert.Contains("MonteurSARL", text);

			foreach (PartsListRow row in project.PartsList)
			{
				// Hidden rows are not expected in the document, so only visible ones are checked.
				if (!row.Hidden)
					Assert.Contains(row.Name, text);
			}
			// The total is formatted as "###,##0.00 kg" in the current culture, the same way the
			// document is expected to write it.
			Assert.Contains(NoSpaces(string.Format(BrabeVexStrings.Total, project.PartsList.TotalWeight.ToString("###,##0.00 kg"))), text);
		}

		[Fact]
		public void CalculationsLoads_RendersEachUprightLineWithLoadsAndDeadWeights()
		{
			string text = NoSpaces(PdfText(RenderToPdf(new CalculationsLoads().MakeDoc(), "loads")));

			foreach (BaySide baySide in project.Scaffoldings[0].BaysSides)
			{
				Assert.Contains(NoSpaces(baySide.Name), text);
				Assert.Contains(NoSpaces(baySide.FrontageOperatingLoad.ToString()), text);
				// Dead weight on the street side, as a whole number of daN with group separators.
				Assert.Contains(NoSpaces(string.Format("{0:N0} daN", baySide.GetDeadWeight(FsSide.Street).DecaNewton)), text);
			}
		}

		[Fact]
		public void GenerateDoc_MergesPartsListLoadsAndConditionsOfSale()
		{
			int partsPages = PageCount(RenderToPdf(new MaterialList().MakeDoc(), "parts"));
			int loadsPages = PageCount(RenderToPdf(new CalculationsLoads().MakeDoc(), "loads"));
			// GenerateDoc picks the documents by the text of the checked items, so the items carry
			// the exact titles.
			var list = new CheckedListBox();
			list.Items.Add(BrabeVexStrings.PartsListPageTitle, true);
			list.Items.Add(BrabeVexStrings.CalculationsLoadsPageTitle, true);
			list.Items.Add(BrabeVexStrings.ConditionOfSaleAndRental, true);

			PdfDocument merged = Render.GenerateDoc(list.CheckedItems);

			// One extra page is expected on top of the two rendered documents: the conditions of
			// sale.
			Assert.Equal(partsPages + loadsPages + 1, merged.PageCount);
			string mergedFile = Render.RenderToPDF(merged, folder, "merged");
			string text = NoSpaces(PdfText(mergedFile));
			Assert.Contains(NoSpaces(project.Scaffoldings[0].BaysSides[0].Name), text);
			Assert.Contains(project.PartsList.Find(r => !r.Hidden).Name, text);
		}

		[Fact]
		public void GenerateDoc_NothingMatching_ReturnsNull()
		{
			var list = new CheckedListBox();
			list.Items.Add("Rien", true);

			// A checked title that names no document gives null rather than an empty PDF.
			Assert.Null(Render.GenerateDoc(list.CheckedItems));
		}

		[Fact]
		public void RenderToRTF_WritesThePartsList()
		{
			Render.RenderToRTF(new MaterialList().MakeDoc(), folder, BrabeVexStrings.PartsListPageTitle);

			// The RTF file is named after the title given to RenderToRTF.
			string rtf = File.ReadAllText(Path.Combine(folder, BrabeVexStrings.PartsListPageTitle + ".rtf"));
			Assert.StartsWith(@"{\rtf1", rtf);
			Assert.Contains(project.Name, rtf);
			foreach (PartsListRow row in project.PartsList)
			{
				if (!row.Hidden)
					Assert.Contains(row.Name, rtf);
			}
		}

		[Fact]
		public void Print_HandsThePartsListPagesToThePrinter()
		{
			Document doc = new MaterialList().MakeDoc();
			var renderer = new DocumentRenderer(doc);
			renderer.PrepareDocument();
			// The CUPS printer "PDF" (cups-pdf, set up by test.sh) writes each job to ~/PDF, the home being the password file's.
			var dialog = new PrintDialog();
			dialog.PrinterSettings.PrinterName = "PDF";
			// The home folder is the sixth field (index 5) of the current user's line in
			// /etc/passwd.
			string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
			string output = Path.Combine(home, "PDF");
			Directory.CreateDirectory(output);
			// Files already in the folder are remembered so the new job can be told apart.
			string[] before = Directory.GetFiles(output, "*.pdf");
			// This sends the job to the PDF queue; the preview below only counts pages.
			Render.Print(doc, dialog);

			var printDocument = Assert.IsType<MigraDocPrintDocument>(dialog.Document);
			var preview = new PreviewPrintController();
			// A preview controller lays the pages out in memory without sending another job.
			printDocument.PrintController = preview;
			printDocument.Print();
			// The print document must give as many pages as the formatted document.
			Assert.Equal(renderer.FormattedDocument.PageCount, preview.GetPreviewPageInfo().Length);
			string printed = null;
			// Polls for up to 60 seconds (120 × 500 ms) for a new PDF. A file counts only once it
			// ends with the %%EOF marker, so one still being written is not taken.
			for (int i = 0; i < 120 && printed == null; i++, Thread.Sleep(500))
				printed = Directory.GetFiles(output, "*.pdf").Except(before).FirstOrDefault(f => File.ReadAllText(f).TrimEnd().EndsWith("%%EOF"));
			Assert.NotNull(printed);
			Assert.Equal(renderer.FormattedDocument.PageCount, PageCount(printed));
			// The printed file is deleted so it does not pile up between runs.
			File.Delete(printed);
		}

		[Fact]
		public void PartsListWindow_NavigatesPagesFromItsToolbar()
		{
			Document doc = new MaterialList().MakeDoc();
			var renderer = new DocumentRenderer(doc);
			renderer.PrepareDocument();
			// The page count comes from a separate rendering of the same document.
			int pages = renderer.FormattedDocument.PageCount;
			using (var window = new PartsListWindow(doc))
			{
				var status = (ToolStripStatusLabel)typeof(PreviewForm).GetField("tsStatusBarLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
				var last = (ToolStripButton)typeof(PreviewForm).GetField("tsbtLast", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
				// The status text is in French: "Page 1 sur N".
				Assert.StartsWith(string.Format("Page 1 sur {0}", pages), status.Text);

				last.PerformClick();

				Assert.StartsWith(string.Format("Page {0} sur {0}", pages), status.Text);
				// On the last page, the Last button disables itself.
				Assert.False(last.Enabled);
			}
		}

		[Fact]
		public void PartsListWindow_ShowsTheNewActiveProject_WhenItsListHasTheSameRevision()
		{
			using (var window = new PartsListWindow(new MaterialList().MakeDoc()))
			{
				window.UpdateContent();
				Project other = Project.CreateDefaultScaffolding();
				other.Name = "Autre projet";
				// Both default projects have the same parts list revision.
				Assert.Equal(project.PartsList.Revision, other.PartsList.Revision);
				BrabeVex.Application.ProjectManager.ActiveProject = other;

				// UpdateContent must rebuild for the new active project even though the revision
				// did not change.
				window.UpdateContent();

				var preview = (MigraDoc.Rendering.Forms.DocumentPreview)typeof(MigraDocPreviewForm).GetField("documentPreview", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
				// The rebuilt document's subject must be the new project's name.
				Assert.Equal("Autre projet", preview.Document.Info.Subject);
			}
		}
	}
}
