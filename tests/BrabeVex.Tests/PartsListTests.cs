/*
 * Tests parts-list export and import (tab text, CSV, XLSX) and the EditPartsListForm dialog. xUnit
 * creates one instance per test, so each test gets its own default project and its own
 * TestCatalogue, which Dispose releases. Files are written under that catalogue's folder. The
 * dialog tests run ShowDialog through Ui.Run; the handler acts on the modal form once, guarded by
 * a flag, then presses OK. The tests then check the project's list, its totals and its exports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrabeVex.Commands;
using BrabeVex.Exceptions;
using BrabeVex.PartsListServices;
using BrabeVex.RendererServices;
using Equin.ApplicationFramework;
using SpreadsheetLight;
using Xunit;

namespace BrabeVex.Tests
{
	public class PartsListTests : IDisposable
	{
		private readonly TestCatalogue catalogue = new TestCatalogue();
		private readonly Project project = Project.CreateDefaultScaffolding();

		public void Dispose()
		{
			catalogue.Dispose();
		}

		private string TempFile(string name)
		{
			return Path.Combine(catalogue.Folder, name);
		}

		/// <summary>
		/// Leaves out hidden and nameless rows and sorts by ordinal name, so two lists compare
		/// equal whatever their row order.
		/// </summary>
		private static List<KeyValuePair<string, decimal>> Visible(PartsList partsList)
		{
			return partsList.Where(r => !r.Hidden && !string.IsNullOrEmpty(r.Name))
				.OrderBy(r => r.Name, StringComparer.Ordinal)
				.Select(r => new KeyValuePair<string, decimal>(r.Name, r.CurrentQuantity)).ToList();
		}

		[Fact]
		public void TxtExport_ReadBackByTxtImport_GivesTheSameCodesAndQuantities()
		{
			string fileName = TempFile("parts.txt");
			project.PartsList.TxtExport(fileName);

			Project imported = Project.CreatePartsList();
			new TxtImport(imported.PartsList).Import(fileName);

			Assert.NotEmpty(Visible(project.PartsList));
			Assert.Equal(Visible(project.PartsList), Visible(imported.PartsList));
			// The imported rows take their weights from the catalogue, so they match the exported
			// project's rows.
			Assert.All(imported.PartsList, r => Assert.Equal(project.PartsList.FindRowByPartName(r.Name).Weight, r.Weight));
		}

		[Fact]
		public void TxtImport_MalformedLine_RaisesUserExceptionNamingTheLine()
		{
			string fileName = TempFile("bad.txt");
			File.WriteAllLines(fileName, new[] { "KMC1\t4", "", "KGH1 deux" });

			var error = Assert.Throws<UserException>(() => new TxtImport(Project.CreatePartsList().PartsList).Import(fileName));

			Assert.Contains("ligne 3", error.Message);
			Assert.Contains("KGH1 deux", error.Message);
		}

		[Fact]
		public void CsvExport_WritesOneRowPerVisiblePart()
		{
			// The first named row is hidden, so the export must skip it.
			PartsListRow hidden = project.PartsList.First(r => r.Name != null);
			hidden.Hidden = true;
			string fileName = TempFile("parts.csv");

			project.PartsList.CsvExport(fileName);

			string[] lines = File.ReadAllLines(fileName);
			var parts = project.PartsList.Where(r => !r.Hidden).ToList();
			// One line comes before the rows and one after them; lines[i + 1] is row i, and the
			// last line ends with the total price.
			Assert.Equal(parts.Count + 2, lines.Length);
			for (int i = 0; i < parts.Count; i++)
				Assert.StartsWith(parts[i].Name + ";" + parts[i].ShortDescription + ";" + parts[i].CurrentQuantity.ToString(CultureInfo.CurrentCulture) + ";", lines[i + 1]);
			Assert.DoesNotContain(lines, l => l.StartsWith(hidden.Name + ";"));
			Assert.EndsWith(project.PartsList.TotalPrice.ToString(CultureInfo.CurrentCulture), lines.Last());
		}

		[Fact]
		public void XlsxRenderer_WritesAWorkbookWithTheCodesAndQuantities()
		{
			string fileName = TempFile("parts");
			// The name is passed by ref and comes back with ".xlsx" appended.
			new XlsxRenderer(project).Render(ref fileName, false);

			Assert.Equal(TempFile("parts.xlsx"), fileName);
			var expected = project.PartsList.Where(r => !r.Hidden).OrderBy(r => r.Name, StringComparer.Ordinal).ToList();
			using (var document = new SLDocument(fileName))
			{
				// Row 1 holds headers, with quantity in column 4. Parts start at row 2 in ordinal
				// order, and a null name reads as an empty cell.
				Assert.Equal("Qté", document.GetCellValueAsString(1, 4));
				for (int i = 0; i < expected.Count; i++)
				{
					Assert.Equal(expected[i].Name ?? "", document.GetCellValueAsString(2 + i, 1));
					Assert.Equal(expected[i].CurrentQuantity, decimal.Parse(document.GetCellValueAsString(2 + i, 4), CultureInfo.InvariantCulture));
				}
				// The row after the last part is the total row.
				Assert.Equal("Total", document.GetCellValueAsString(2 + expected.Count, 2));
			}
		}

		[Fact]
		public void EditPartsListForm_QuantityChangedAndRowHidden_AreInTheProjectListAndTheExports()
		{
			PartsList partsList = project.PartsList;
			string edited = null, hidden = null;
			// The form edits the list it is given in place, so the project's own list is checked
			// afterwards.
			using (var form = new EditPartsListForm(partsList, project.Type))
			{
				bool done = false;
				// The handler can run on every timer tick while the dialog is open, so the flag
				// limits it to one pass.
				Ui.Run(() => form.ShowDialog(), onModalForm: f => {
					if (done) return;
					done = true;
					var grid = Ui.Get<DataGridView>(form, "dgvParts");
					edited = ((ObjectView<PartsListRow>)grid.Rows[0].DataBoundItem).Object.Name;
					hidden = ((ObjectView<PartsListRow>)grid.Rows[1].DataBoundItem).Object.Name;
					// Typing a value into the quantity cell is expected to override the row.
					grid.Rows[0].Cells[Ui.Get<DataGridViewColumn>(form, "dgcQty").Index].Value = 1234m;
					grid.ClearSelection();
					grid.Rows[1].Selected = true;
					// The private menu handlers are invoked by reflection, acting on the selected
					// row.
					Ui.Call(form, "miHidePartsListRow_Click", null, EventArgs.Empty);
					Ui.Get<Button>(form, "btOk").PerformClick();
				});
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}

			PartsListRow row = project.PartsList.FindRowByPartName(edited);
			Assert.True(row.QuantityIsOverriden);
			Assert.Equal(1234m, row.CurrentQuantity);
			Assert.True(project.PartsList.FindRowByPartName(hidden).Hidden);

			string txt = TempFile("edited.txt");
			project.PartsList.TxtExport(txt);
			// The text export writes the current quantity after a tab.
			Assert.Contains(edited + "\t1234", File.ReadAllLines(txt));
			Assert.DoesNotContain(File.ReadAllLines(txt), l => l.StartsWith(hidden + "\t"));
		}

		[Fact]
		public void EditPartsListForm_ResetQuantity_UpdatesTheTotals_AndMarksTheProjectModified()
		{
			PartsListRow overridden = project.PartsList.First(r => r.Name != null && r.Price != 0);
			overridden.CurrentQuantity = overridden.Quantity + 10;
			// The active project is set for the dialog's run and cleared in finally, so later
			// tests do not see it.
			BrabeVex.Application.ProjectManager.ActiveProject = project;
			project.Modified = false;
			string total = null;
			try
			{
				using (var form = new EditPartsListForm(project.PartsList, project.Type))
				{
					bool done = false;
					Ui.Run(() => form.ShowDialog(), onModalForm: f => {
						if (done) return;
						done = true;
						var grid = Ui.Get<DataGridView>(form, "dgvParts");
						grid.ClearSelection();
						grid.Rows.Cast<DataGridViewRow>().First(r => ((ObjectView<PartsListRow>)r.DataBoundItem).Object.Name == overridden.Name).Selected = true;
						Ui.Call(form, "miResetQty_Click", null, EventArgs.Empty);
						// The label is read before OK closes the form.
						total = Ui.Get<Label>(form, "lbPartsTotalPrice").Text;
						Ui.Get<Button>(form, "btOk").PerformClick();
					});
				}
				Assert.False(project.PartsList.FindRowByPartName(overridden.Name).QuantityIsOverriden);
				// The label shows the total price in the current culture's currency format ("c").
				Assert.Equal(project.PartsList.TotalPrice.ToString("c"), total);
				Assert.True(project.Modified);
			}
			finally
			{
				BrabeVex.Application.ProjectManager.ActiveProject = null;
			}
		}
	}
}
