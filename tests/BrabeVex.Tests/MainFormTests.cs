using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
			typeof(Program).GetProperty("MainForm").SetValue(null, form);
			typeof(MainForm).GetField("showStartupWizard", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
			form.Show();
			System.Windows.Forms.Application.DoEvents();
		}

		public void Dispose()
		{
			if (Application.ProjectManager.ActiveProject != null)
				Application.ProjectManager.ActiveProject.Modified = false;
			Ui.Run(form.Close);
			form.Dispose();
			typeof(Program).GetProperty("MainForm").SetValue(null, null);
			catalogue.Dispose();
		}

		private string SaveScaffoldingProject(string catalogueMd5)
		{
			Project project = Project.CreateDefaultScaffolding();
			project.MD5CatalogFile = catalogueMd5;
			project.Scaffoldings[0].Views.Add(View.CreateFront());
			string path = Path.Combine(catalogue.Folder, "chantier.pvx");
			ProjectXmlWriter.Write(project, path);
			return path;
		}

		private string OpenScaffoldingProject()
		{
			string path = SaveScaffoldingProject(Settings.Default.MD5CatalogFile);
			Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "OpenProject", path)));
			return path;
		}

		private bool IsDocument(ViewType viewType)
		{
			DockContent view = form.FindView(viewType);
			return view != null && form.dockPanel.Documents.Contains(view);
		}

		private ToolStrip[] VisibleStrips()
		{
			object actionPanel = Ui.Get<object>(form, "actionPanel");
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
			Assert.StartsWith(path + " - ", form.Text);
			Assert.EndsWith(Program.Version, form.Text);
		}

		[Fact]
		public void OpenProject_SavedWithAnotherCatalogue_OpensReadOnly()
		{
			string path = SaveScaffoldingProject("another catalogue");

			Assert.Single(Ui.Run(() => Ui.Call(form, "OpenProject", path)));

			Assert.Contains(BrabeVexStrings.ReadOnly, form.Text);
			Assert.True(IsDocument(ViewType.Model3d));
		}

		[Fact]
		public void AddBay_UpdatesThePartsListAndTheModel()
		{
			OpenScaffoldingProject();
			var partsListWindow = (PartsListWindow)form.FindView(ViewType.PartsList);
			partsListWindow.Show(form.dockPanel);
			Scaffolding scaffolding = Application.ProjectManager.ActiveProject.Scaffoldings[0];
			int bays = scaffolding.Bays.Count;
			int revision = Application.ProjectManager.ActiveProject.PartsList.Revision;

			Assert.Equal(new string[0], Ui.Run(() => Editor.ExecuteCommand(typeof(Commands.AddBay))));

			Assert.Equal(bays + 1, scaffolding.Bays.Count);
			Assert.NotEqual(revision, Application.ProjectManager.ActiveProject.PartsList.Revision);
			Assert.Equal(Application.ProjectManager.ActiveProject.PartsList.Revision, Ui.Get<int>(partsListWindow, "partsListRevision"));
			// One selection box per cell, rebuilt with the model.
			Assert.Equal(scaffolding.Bays.Sum(bay => bay.Cells.Count), form.boundingBoxSelection.Items.Count);
		}

		[Fact]
		public void CloseCurrentProject_ClosesItsTabs()
		{
			OpenScaffoldingProject();

			bool closed = false;
			Assert.Equal(new string[0], Ui.Run(() => closed = form.CloseCurrentProject()));
			Assert.True(closed);

			Assert.Null(Application.ProjectManager.ActiveProject);
			Assert.Equal(0, form.dockPanel.DocumentsCount);
			Assert.Null(form.FindView(ViewType.PartsList));
			Assert.Null(form.FindView(ViewType.Model3d));
			Assert.True(Ui.Get<DockContent>(form, "actionPanel").IsHidden);
		}

		[Fact]
		public void ActionPanel_ShowsTheStripOfTheActiveTab()
		{
			OpenScaffoldingProject();

			form.FindView(ViewType.Model3d).Show(form.dockPanel);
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

			Assert.Equal(new string[0], Ui.Run(() => Editor.ExecuteCommand(typeof(Commands.Export3DModel)), path));

			string[] lines = File.ReadAllLines(path);
			File.Delete(path);
			Assert.NotEmpty(lines);
			Assert.All(lines, line => Assert.Equal(5, line.Split(';').Length));
		}
	}
}
