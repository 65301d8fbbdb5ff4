/*
 * Drives the main window as a user would, over the catalogue that TestCatalogue provides. Each
 * instance registers a new MainForm as Program's main form through reflection, turns off the
 * startup wizard, shows the form and pumps messages once. Ui.Run runs an action while answering
 * the windows it opens, through an optional callback or a file path, and returns the messages
 * shown, which most tests assert on. Helpers save the default project into the catalogue folder
 * and open it through the private OpenProject method; the tests then check tabs, action panel
 * strips, menus, drawings, parts list export and import, and mail. Dispose clears the modified
 * flag, then closes and unregisters the form and disposes the catalogue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using BrabeVex.DrawingServices;
using BrabeVex.PartsListServices;
using BrabeVex.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace BrabeVex.Tests
{
	/// <summary>
	/// The main window as Program makes it once the licence is checked: the catalogue is loaded,
	/// then MainForm is created and shown (the start page is skipped).
	/// </summary>
	public class MainFormTests : IDisposable
	{
		private readonly TestCatalogue catalogue = new TestCatalogue();
		private readonly MainForm form = new MainForm();

		public MainFormTests()
		{
			// Set through reflection so that code reaching the main form through Program sees this
			// instance.
			typeof(Program).GetProperty("MainForm").SetValue(null, form);
			// Cleared before Show so that no startup wizard opens.
			typeof(MainForm).GetField("showStartupWizard", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
			form.Show();
			// One message pump lets the work queued by Show run before a test starts.
			System.Windows.Forms.Application.DoEvents();
		}

		public void Dispose()
		{
			if (Application.ProjectManager.ActiveProject != null)
				Application.ProjectManager.ActiveProject.Modified = false;
			// Closing through Ui.Run answers any window the close still opens.
			Ui.Run(form.Close);
			form.Dispose();
			// Unregistered so the next instance starts without a main form.
			typeof(Program).GetProperty("MainForm").SetValue(null, null);
			catalogue.Dispose();
		}

		private string SaveScaffoldingProject(string catalogueMd5)
		{
			Project project = Project.CreateDefaultScaffolding();
			// The stored catalogue checksum is compared with the loaded one; a different value
			// makes the project open read-only, as a test below shows.
			project.MD5CatalogFile = catalogueMd5;
			project.Scaffoldings[0].Views.Add(View.CreateFront());
			string path = Path.Combine(catalogue.Folder, "chantier.pvx");
			ProjectXmlWriter.Write(project, path);
			return path;
		}

		private string OpenScaffoldingProject()
		{
			string path = SaveScaffoldingProject(Settings.Default.MD5CatalogFile);
			// An empty message list means the project opened without any message.
			Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "OpenProject", path)));
			return path;
		}

		private bool IsDocument(ViewType viewType)
		{
			DockContent view = form.FindView(viewType);
			// A view counts only when it is docked as a document tab, not merely created.
			return view != null && form.dockPanel.Documents.Contains(view);
		}

		private Action Menu(string item)
		{
			// Returns the click of a menu item looked up by field name, to be run inside Ui.Run.
			return Ui.Get<MenuItem>(form, item).PerformClick;
		}

		private static string TempFile(string extension)
		{
			// In the temporary folder itself (see Export3DModel_WritesTheModelFile).
			return Path.Combine(Path.GetTempPath(), "BrabeVexMainForm" + Guid.NewGuid().ToString("N") + extension);
		}

		private DrawingWindow[] DrawingTabs()
		{
			return form.dockPanel.Documents.OfType<DrawingWindow>().ToArray();
		}

		private ToolStrip[] VisibleStrips()
		{
			object actionPanel = Ui.Get<object>(form, "actionPanel");
			// Only the visible strips among these four, in this fixed order, which the action
			// panel test compares against.
			return new[] { "tsScaffolding", "tsPartsList", "tsProject", "tsDrawing" }
				.Select(name => Ui.Get<ToolStrip>(actionPanel, name)).Where(strip => strip.Visible).ToArray();
		}

		[Fact]
		public void NewPartsListProject_ShowsOnlyThePartsListTab()
		{
			Assert.Equal(new string[0], Ui.Run(form.NewPartsListProject));

			Assert.Equal(ProjectType.PartsList, Application.ProjectManager.ActiveProject.Type);
			Assert.True(IsDocument(ViewType.PartsList));
			Assert.Same(form.FindView(ViewType.PartsList), form.dockPanel.ActiveDocument);
			// A parts-list project opens no 3D window.
			Assert.Null(form.FindView(ViewType.Model3d));
		}

		[Fact]
		public void OpenProject_ShowsTheModelWindowAndThePartsList_AndSetsTheTitle()
		{
			string path = OpenScaffoldingProject();

			Assert.Equal(path, Application.ProjectManager.ActiveProject.FullFileName);
			Assert.True(IsDocument(ViewType.Model3d));
			Assert.True(IsDocument(ViewType.PartsList));
			Assert.True(IsDocument(ViewType.CalculationsLoads));
			// The title starts with the path and a separator and ends with the program version.
			Assert.StartsWith(path + " - ", form.Text);
			Assert.EndsWith(Program.Version, form.Text);

			// A save the file refuses shows its error and leaves the project modified, under its name.
			Application.ProjectManager.ActiveProject.Modified = true;
			File.Delete(path);
			// A folder in place of the project file makes writing the file fail.
			Directory.CreateDirectory(path);
			// Exactly one message, the save error.
			Assert.Single(Ui.Run(Menu("miSave")));
			Assert.True(Application.ProjectManager.ActiveProject.Modified);
			Assert.Equal(path, Application.ProjectManager.ActiveProject.FullFileName);
		}

		[Fact]
		public void OpenProject_SavedWithAnotherCatalogue_OpensReadOnly()
		{
			string path = SaveScaffoldingProject("another catalogue");

			// One message is expected for the catalogue mismatch.
			Assert.Single(Ui.Run(() => Ui.Call(form, "OpenProject", path)));

			Assert.Contains(BrabeVexStrings.ReadOnly, form.Text);
			Assert.True(IsDocument(ViewType.Model3d));

			// A text file imported next is not read-only.
			string txt = TempFile(".txt");
			// The export writes a parts-list file that the import then opens as a new project.
			Ui.Run(Menu("miPartsListExport"), txt);
			Assert.Empty(Ui.Run(Menu("miImport"), txt));
			File.Delete(txt);
			Assert.DoesNotContain(BrabeVexStrings.ReadOnly, form.Text);
		}

		[Fact]
		public void SavePrompt_CancelledOrItsFileDialogCancelled_KeepsTheModifiedProject()
		{
			string path = OpenScaffoldingProject();
			Project scaffolding = Application.ProjectManager.ActiveProject;
			scaffolding.Modified = true;
			// Opening a file: Ui.Run cancels the save prompt.
			Assert.Single(Ui.Run(() => Ui.Call(form, "OpenProject", path)));
			Assert.Same(scaffolding, Application.ProjectManager.ActiveProject);
			Assert.True(IsDocument(ViewType.Model3d));

			// Closing a new project: Yes to the save prompt, then Cancel in the file dialog.
			scaffolding.Modified = false;
			Ui.Run(form.NewPartsListProject);
			Project partsList = Application.ProjectManager.ActiveProject;
			partsList.Modified = true;
			// This WinForms timer keeps firing while Close waits in the modal boxes. Finding them
			// by type name, it presses Yes in the save prompt and Cancel in the file dialog.
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
						if (f.GetType().Name == "MessageBoxForm" || f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
							f.Controls.OfType<Button>().First(b => b.Text == (f.GetType().Name == "MessageBoxForm" ? "Yes" : "Cancel")).PerformClick();
				};
				timer.Start();
				form.Close();
			}
			// The cancelled file dialog cancels the close: the form stays up with the same
			// project.
			Assert.True(form.Visible);
			Assert.Same(partsList, Application.ProjectManager.ActiveProject);
		}

		[Fact]
		public void AddBay_UpdatesThePartsListAndTheModel()
		{
			OpenScaffoldingProject();
			var partsListWindow = (PartsListWindow)form.FindView(ViewType.PartsList);
			partsListWindow.Show(form.dockPanel);
			Scaffolding scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[0];
			int bays = scaffolding.Bays.Count;
			// The revision tells whether the parts list was rebuilt.
			int revision = Application.ProjectManager.ActiveProject.PartsList.Revision;

			Assert.Equal(new string[0], Ui.Run(() => Editor.ExecuteCommand(typeof(Commands.AddBay))));

			Assert.Equal(bays + 1, scaffolding.Bays.Count);
			Assert.NotEqual(revision, Application.ProjectManager.ActiveProject.PartsList.Revision);
			// The window's private revision equals the project's, so the tab has caught up with
			// the change.
			Assert.Equal(Application.ProjectManager.ActiveProject.PartsList.Revision, Ui.Get<int>(partsListWindow, "partsListRevision"));
			// One selection box per cell, rebuilt with the model.
			Assert.Equal(scaffolding.Bays.Sum(bay => bay.Cells.Count), form.boundingBoxSelection.Items.Count);
		}

		[Fact]
		public void PartsListTab_GetsANewPage_AfterTheListOrTheProjectInformationIsEdited()
		{
			OpenScaffoldingProject();
			var partsListWindow = (PartsListWindow)form.FindView(ViewType.PartsList);
			partsListWindow.Show(form.dockPanel);
			object page = Ui.Get<object>(partsListWindow, "doc");
			// done makes each edit happen only once, however often Ui.Run calls the callback.
			bool done = false;

			Assert.Empty(Ui.Run(Ui.Get<ToolStripButton>(Ui.Get<object>(form, "actionPanel"), "tsbEditProjectPartsList").PerformClick, null, f => {
				if (done) return;
				done = true;
				// A quantity of 1234 on the first row changes the list.
				Ui.Get<DataGridView>(f, "dgvParts").Rows[0].Cells[Ui.Get<DataGridViewColumn>(f, "dgcQty").Index].Value = 1234m;
				Ui.Get<Button>(f, "btOk").PerformClick();
			}));
			// NotSame reads its first argument before the assignment runs, so it compares the old
			// page with the new one and leaves page holding the new one.
			Assert.NotSame(page, page = Ui.Get<object>(partsListWindow, "doc"));

			done = false;
			Assert.Empty(Ui.Run(Menu("miProjectInfo"), null, f => {
				if (done) return;
				done = true;
				Ui.Get<TextBox>(f, "tbProjectName").Text = "Chantier Essai";
				Ui.Get<Button>(f, "btOK").PerformClick();
			}));
			Assert.NotSame(page, Ui.Get<object>(partsListWindow, "doc"));
		}

		[Fact]
		public void CloseCurrentProject_ClosesItsTabs()
		{
			OpenScaffoldingProject();

			bool closed = false;
			// CloseCurrentProject returns whether the project was closed.
			Assert.Equal(new string[0], Ui.Run(() => closed = form.CloseCurrentProject()));
			Assert.True(closed);

			Assert.Null(Application.ProjectManager.ActiveProject);
			Assert.Equal(0, form.dockPanel.DocumentsCount);
			Assert.Null(form.FindView(ViewType.PartsList));
			Assert.Null(form.FindView(ViewType.Model3d));
			// With no project, the action panel is hidden.
			Assert.True(Ui.Get<DockContent>(form, "actionPanel").IsHidden);
		}

		[Fact]
		public void ActionPanel_ShowsTheStripOfTheActiveTab()
		{
			OpenScaffoldingProject();

			form.FindView(ViewType.Model3d).Show(form.dockPanel);
			// Each tab shows its own strips; the parts list shows two.
			Assert.Equal(new[] { "tsScaffolding" }, VisibleStrips().Select(s => s.Name));

			form.FindView(ViewType.PartsList).Show(form.dockPanel);
			Assert.Equal(new[] { "tsPartsList", "tsProject" }, VisibleStrips().Select(s => s.Name));

			form.FindView(ViewType.CalculationsLoads).Show(form.dockPanel);
			Assert.Equal(new[] { "tsProject" }, VisibleStrips().Select(s => s.Name));

			form.FindView(ViewType.Drawing).Show(form.dockPanel);
			Assert.Equal(new[] { "tsDrawing" }, VisibleStrips().Select(s => s.Name));
		}

		[Fact]
		public void Export3DModel_WritesTheModelFile()
		{
			OpenScaffoldingProject();
			// In the temporary folder itself: Mono's file dialog reopens the last folder it used,
			// and a deleted one makes the next dialog stop on an error.
			string path = Path.Combine(Path.GetTempPath(), "BrabeVexModel" + Guid.NewGuid().ToString("N") + ".txt");

			// The path given to Ui.Run answers the save dialog.
			Assert.Equal(new string[0], Ui.Run(() => Editor.ExecuteCommand(typeof(Commands.Export3DModel)), path));

			string[] lines = File.ReadAllLines(path);
			File.Delete(path);
			Assert.NotEmpty(lines);
			// Each line has 5 fields separated by semicolons, as the text export writes them.
			Assert.All(lines, line => Assert.Equal(5, line.Split(';').Length));
		}

		[Fact]
		public void ChooseDrawings_OpensOneTabPerView_OffersThemForPdf_AndDeleteDrawingClosesOne()
		{
			OpenScaffoldingProject();
			var views = Application.ProjectManager.ActiveProject.Scaffoldings[0].Views;

			// The project holds the front view; the first available one (top) is added to it.
			Assert.Empty(Ui.Run(Menu("miChooseViews"), null, f => {
				Ui.Get<ListBox>(f, "lbxAvailableViews").SelectedIndex = 0;
				// Include is a private handler, called with a null sender.
				Ui.Call(f, "Include", null, EventArgs.Empty);
				f.DialogResult = DialogResult.OK;
			}));
			Assert.Equal(2, views.Count);
			// One drawing tab per view, compared by name in sorted order.
			Assert.Equal(views.Select(v => v.LocalName).OrderBy(n => n), DrawingTabs().Select(t => t.Text).OrderBy(n => n));

			string[] offered = null;
			// The sheet list of the PDF dialog is read, then the dialog is cancelled.
			Ui.Run(Ui.Get<ToolStripButton>(form, "tsbPrintToPDF").PerformClick, null, f => {
				offered = Ui.Get<CheckedListBox>(f, "clbSheet").Items.Cast<string>().ToArray();
				f.DialogResult = DialogResult.Cancel;
			});
			// Every view name must be among the offered sheets; the dialog may offer more.
			Assert.Subset(new HashSet<string>(offered), new HashSet<string>(views.Select(v => v.LocalName)));

			DrawingWindow deleted = DrawingTabs()[0];
			deleted.Show(form.dockPanel);
			// Deleting the active drawing closes its tab and takes its view out of the project.
			Assert.Empty(Ui.Run(Ui.Get<ToolStripButton>(Ui.Get<object>(form, "actionPanel"), "tsbDeleteDrawing").PerformClick));
			Assert.True(DrawingTabs().Single().Visible);
			Assert.DoesNotContain(deleted.View, views);
		}

		[Fact]
		public void PartsList_ExportedAndImportedFromTheMenu()
		{
			OpenScaffoldingProject();
			Project scaffolding = Application.ProjectManager.ActiveProject;
			form.FindView(ViewType.PartsList).Show(form.dockPanel);
			string txt = TempFile(".txt");
			Ui.Run(Menu("miPartsListExport"), txt);
			// Cancelling the save prompt of the modified project cancels the import.
			scaffolding.Modified = true;
			// One message, the save prompt; the project and its 3D window must stay.
			Assert.Single(Ui.Run(Menu("miImport"), txt));
			Assert.Same(scaffolding, Application.ProjectManager.ActiveProject);
			Assert.NotNull(form.FindView(ViewType.Model3d));

			scaffolding.Modified = false;
			Assert.Empty(Ui.Run(Menu("miImport"), txt));
			File.Delete(txt);
			Assert.Equal(ProjectType.PartsList, Application.ProjectManager.ActiveProject.Type);
			// The imported list holds one row per row of the export that is visible and has a
			// name.
			Assert.Equal(scaffolding.PartsList.Count(r => !r.Hidden && !string.IsNullOrEmpty(r.Name)), Application.ProjectManager.ActiveProject.PartsList.Count);
			Assert.True(IsDocument(ViewType.PartsList));
			Assert.Null(form.FindView(ViewType.Model3d));
		}

		[Fact]
		public void Menus_AndTheCellMenuOfTheModel_OpenTheirDialogs()
		{
			var seen = new List<string>();
			Action<Form> answer = f => {
				// A form is recorded once, even when it is answered several times in a row.
				if (seen.LastOrDefault() != f.GetType().Name)
					seen.Add(f.GetType().Name);
				// OK only for the cell editor and the check, so that the edit goes through and the
				// check places the guard rail; every other dialog is cancelled.
				f.DialogResult = f is EditCellForm || f is ScaffoldingCheckForm ? DialogResult.OK : DialogResult.Cancel;
			};
			// Run before any project is open, so the wizard comes first in the expected order.
			Ui.Run(Menu("miNewScaffolding"), null, answer);
			OpenScaffoldingProject();
			foreach (string menuItem in new[] { "miProjectInfo", "miClients", "miPrefs" })
				Ui.Run(Menu(menuItem), null, answer);

			// Edit cell on a cell left without its street guard rail: the check then offers to place it.
			Scaffolding scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[0];
			// A boarded cell at least 1 m above the ground, where a missing street guard rail must
			// be detected.
			var item = form.boundingBoxSelection.Items.First(i => ((Cell)i.Tag).Board != BoardType.None && scaffolding.FirstLevelZ.Meter + ((Cell)i.Tag).BoardZ.Meter >= 1);
			((Cell)item.Tag).GuardRailStreet = GuardRailTypeEnum.None;
			form.boundingBoxSelection.SelectedItem = item;
			Ui.Run(Ui.Get<ToolStripMenuItem>(form.FindView(ViewType.Model3d), "miCellEdit").PerformClick, null, answer);

			Assert.Equal(new[] { "ScaffoldingWizardForm", "ProjectInfoForm", "AddressBookForm", "PrefsForm", "EditCellForm", "ScaffoldingCheckForm" }, seen);
			// After OK in the check, the guard rails pass again.
			Assert.True(scaffolding.CheckGuardRails());
		}

		[Fact]
		public void LevelDelete_FromTheCellMenu_TakesTheLevelOutOfThePartsListAndItsTab()
		{
			OpenScaffoldingProject();
			var partsListWindow = (PartsListWindow)form.FindView(ViewType.PartsList);
			partsListWindow.Show(form.dockPanel);
			Project project = Application.ProjectManager.ActiveProject;
			Scaffolding scaffolding = project.Scaffoldings[0];
			int cells = scaffolding.Bays.Sum(bay => bay.Cells.Count);
			decimal weight = project.PartsList.TotalWeight;
			// A cell of the 2 m level: taking it out changes no tie.
			form.boundingBoxSelection.SelectedItem = form.boundingBoxSelection.Items.First(i => ((Cell)i.Tag).BoardZ.Meter == 2);

			Assert.Empty(Ui.Run(Ui.Get<ToolStripMenuItem>(form.FindView(ViewType.Model3d), "miLevelDelete").PerformClick));

			// Each bay loses one cell, so the whole level is gone.
			Assert.Equal(cells - scaffolding.Bays.Count, scaffolding.Bays.Sum(bay => bay.Cells.Count));
			Assert.True(project.PartsList.TotalWeight < weight);
			// The tab has caught up with the rebuilt list.
			Assert.Equal(project.PartsList.Revision, Ui.Get<int>(partsListWindow, "partsListRevision"));
		}

		[Fact]
		public void ProjectSend_SendsTheDocumentsByEmail()
		{
			string pickup = Path.Combine(catalogue.Folder, "mail");
			Directory.CreateDirectory(pickup);
			Settings s = Settings.Default;
			// Mail settings saved before being changed and restored in finally, together with the
			// client and the address book.
			string[] saved = { s.Email, s.SmtpServer, s.SmtpUser, s.SmtpPassword };
			s.Email = "bureau@example.com";
			s.SmtpServer = "localhost";
			s.SmtpUser = "bureau";
			s.SmtpPassword = "secret";
			s.UseDefaultEmailClient = false;
			Program.SmtpClient = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = pickup };
			var row = (DsAddresses.AddressesRow)Program.AddressBook.Addresses.NewRow();
			row.name = "Client";
			row.email = "client@example.com";
			Program.AddressBook.Addresses.Rows.Add(row);
			try
			{
				OpenScaffoldingProject();
				// The parts list is attached; the address book gives its (only) address.
				Action<Form> answer = f => {
					if (f is ChooseAttachmentsForm)
						Ui.Get<CheckedListBox>(f, "clbFormats").SetItemChecked(0, true);
					f.DialogResult = DialogResult.OK;
				};
				Assert.Empty(Ui.Run(Menu("miSendPartsList"), null, answer));
			}
			finally
			{
				s.Email = saved[0];
				s.SmtpServer = saved[1];
				s.SmtpUser = saved[2];
				s.SmtpPassword = saved[3];
				Program.SmtpClient = null;
				Program.InvalidatedAddressBook();
			}
			// Exactly one message file, addressed to the row added above.
			Assert.Matches(@"(?m)^To: .*client@example\.com", File.ReadAllText(Directory.GetFiles(pickup).Single()));
		}
	}
}
