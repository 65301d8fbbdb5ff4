/*
 * Tests the catalogue window against a private copy of the shipped catalogue. TestCatalogue points
 * XDG_DATA_HOME at a new temporary folder, copies catalog.xml into it and empties Program's static
 * catalog field, so the next read of Program.Catalog is served from that copy; Dispose puts back
 * the field, Part.LoadData, the stored MD5 setting and the variable. Ui drives Mono's modal
 * windows from a 100 ms Windows Forms timer. Its ticks run on the UI thread while a dialog's own
 * message loop is pumping, so a handler blocked in a dialog still gets answered. CatalogTests
 * builds the catalogue before the form, then sets private controls and calls private handlers by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeVex.Properties;
using SpreadsheetLight;
using Xunit;

namespace BrabeVex.Tests
{
	/// <summary>
	/// The shipped catalog.xml as the user's catalogue (under a temporary XDG_DATA_HOME), loaded by
	/// Program itself; everything is put back on Dispose.
	/// </summary>
	internal sealed class TestCatalogue : IDisposable
	{
		/// <summary>
		/// Reflection handle on Program's private static catalog field. Setting it to null makes
		/// Program read the catalogue again, and Dispose writes the saved value back so later tests
		/// get the catalogue they had.
		/// </summary>
		private static readonly FieldInfo CatalogField = typeof(Program).GetField("catalog", BindingFlags.NonPublic | BindingFlags.Static);
		/// <summary>
		/// These initializers run before the constructor body, so they capture the environment
		/// variable, catalogue, loader delegate and MD5 setting as they were before this instance
		/// changed anything.
		/// </summary>
		private readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		private readonly object oldCatalog = CatalogField.GetValue(null);
		private readonly Part.LoadDataDelegate oldLoadData = Part.LoadData;
		private readonly string oldMd5 = Settings.Default.MD5CatalogFile;
		/// <summary>
		/// A GUID in "N" format (32 hex digits, no dashes) gives each instance its own folder, so
		/// tests never share files. Dispose deletes the folder with everything imports or exports
		/// wrote into it.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "BrabeVexCatalog" + Guid.NewGuid().ToString("N"));
		public readonly string UserFile;

		public TestCatalogue()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
			// Builds <XDG_DATA_HOME>/<assembly company>/<assembly product>/catalog.xml from the
			// program assembly's own attributes. This only works while Program looks for the user
			// catalogue at that same place.
			UserFile = Path.Combine(Folder, typeof(Program).Assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company, typeof(Program).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product, "catalog.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(UserFile));
			// File.Copy without overwrite would throw if the target existed; the folder is new, so
			// it never does.
			File.Copy(ShippedCatalog(), UserFile);
			CatalogField.SetValue(null, null);
			// Reading Program.Catalog now loads the copy; the assertion fails construction early
			// if that load produced no rows.
			Assert.NotEmpty(Program.Catalog.Catalog.Rows);
		}

		/// <summary>
		/// Walks up from the test assembly's folder toward the root, trying catalog.xml and
		/// BrabeVex/catalog.xml at each level. The first hit wins, so a copy next to the binaries
		/// is preferred over one higher up in the tree.
		/// </summary>
		private static string ShippedCatalog()
		{
			for (var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(Program).Assembly.Location)); dir != null; dir = dir.Parent)
			{
				foreach (string candidate in new[] { Path.Combine(dir.FullName, "catalog.xml"), Path.Combine(dir.FullName, "BrabeVex", "catalog.xml") })
					if (File.Exists(candidate))
						return candidate;
			}
			// Reached only when no level up to the root holds either candidate.
			throw new FileNotFoundException("catalog.xml");
		}

		public void Dispose()
		{
			// Restores the saved values in reverse of how the constructor changed them. The
			// recursive delete comes last.
			CatalogField.SetValue(null, oldCatalog);
			Part.LoadData = oldLoadData;
			Settings.Default.MD5CatalogFile = oldMd5;
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldXdg);
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// Runs an action that opens modal windows (Mono): file dialogs get the given file name and are
	/// confirmed, message boxes are closed and their texts returned.
	/// </summary>
	internal static class Ui
	{
		/// <summary>
		/// Reads an instance field of any visibility by name. GetField returns null for an unknown
		/// name, so a mistyped name fails here with a NullReferenceException.
		/// </summary>
		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// Only non-public instance methods are looked up. An exception thrown by the invoked
		/// method comes back wrapped in TargetInvocationException.
		/// </summary>
		public static void Call(object o, string method, params object[] args)
		{
			o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		/// <summary>
		/// Runs the action with a timer that answers every window opening during it, and returns
		/// the message box texts in the order they were closed.
		/// </summary>
		public static List<string> Run(Action action, string fileName = null, Action<Form> onModalForm = null)
		{
			var messages = new List<string>();
			// A Windows Forms timer ticks only while messages are pumped. ShowDialog and
			// MessageBox run their own loops, so ticks keep coming while the action is blocked
			// inside one.
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					// OpenForms is copied with ToList because closing a form changes the
					// collection during the loop.
					foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
					{
						if (form.GetType().Name == "MessageBoxForm")
						{
							// Mono keeps the message box body in the private msgbox_text field. If
							// that field is absent, the caption is collected instead.
							FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
							messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
							form.Close();
						}
						else if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && form.Visible)
						{
							// In Mono's file dialog the file-name box is the first combo box that
							// is not a DropDownList. Pressing the Open or Save button confirms it.
							// The Visible test skips a dialog that is not shown yet.
							form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
							form.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
						}
						else if (form.Modal && onModalForm != null)
						{
							// Any other modal form goes to the callback on every tick for as long
							// as it stays open.
							onModalForm(form);
						}
					}
				};
				timer.Start();
				try
				{
					// Only failures reaching the action through Ui.Call arrive wrapped this way. A
					// Win32Exception thrown directly by the action, or any other exception, still
					// fails the test.
					action();
				}
				catch (TargetInvocationException ex) when (ex.InnerException is Win32Exception)
				{
					// Process.Start of the exported file: no program to open it on the test machine.
				}
			}
			// The using block has already disposed the timer here, so no tick can add to the list
			// after it is returned.
			return messages;
		}
	}

	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets a fresh catalogue copy and
	/// form. The field order matters: the catalogue exists before the form is built. Dispose closes
	/// the form before restoring the catalogue.
	/// </summary>
	public class CatalogTests : IDisposable
	{
		private readonly TestCatalogue catalogue = new TestCatalogue();
		private readonly CatalogForm form = new CatalogForm();

		public CatalogTests()
		{
			// Shown through Ui.Run so that a message box raised while loading is closed rather
			// than left blocking.
			Ui.Run(() => form.Show());
		}

		public void Dispose()
		{
			form.Dispose();
			catalogue.Dispose();
		}

		private DataTable Table
		{
			get { return Program.Catalog.Catalog; }
		}

		// The names the grid shows once the name box holds the text.
		private List<string> FilterByName(string text)
		{
			// Calls the private Filter directly after setting the text, instead of waiting for the
			// control's events. The grid names are sorted the same way as the expected lists in
			// the tests.
			Ui.Get<TextBox>(form, "tbName").Text = text;
			Ui.Call(form, "Filter");
			return Ui.Get<DataGridView>(form, "dgvCatalog").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["dgvcName"].Value).OrderBy(n => n).ToList();
		}

		/// <summary>
		/// Row 1 holds "Catalogue" and row 2 the "Nom" header; data starts in row 3. Doubles become
		/// numeric cells and everything else is cast to string. For example, the fifth value of the
		/// second row goes to E4.
		/// </summary>
		private string WriteImportWorkbook(params object[][] rows)
		{
			string fileName = Path.Combine(catalogue.Folder, "import.xlsx");
			using (var document = new SLDocument())
			{
				document.SetCellValue(1, 1, "Catalogue");
				document.SetCellValue(2, 1, "Nom");
				for (int i = 0; i < rows.Length; i++)
					for (int j = 0; j < rows[i].Length; j++)
						if (rows[i][j] is double)
							document.SetCellValue(3 + i, 1 + j, (double)rows[i][j]);
						else
							document.SetCellValue(3 + i, 1 + j, (string)rows[i][j]);
				// Saved inside the catalogue folder, so Dispose removes it.
				document.SaveAs(fileName);
			}
			return fileName;
		}

		[Fact]
		public void NameFilter_KeepsRowsStartingWithTheText_AndAcceptsQuotes()
		{
			string name = (string)Table.Rows[0]["name"];
			// Takes the first two characters of the first catalogue name as the prefix to type.
			string prefix = name.Substring(0, 2);
			var names = Table.Rows.Cast<DataRow>().Select(r => (string)r["name"]).OrderBy(n => n).ToList();

			// The expected set is every catalogue name that starts with the prefix, ignoring case.
			Assert.Equal(names.Where(n => n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)), FilterByName(prefix));
			// The text mixes a quote with characters that have a meaning in DataColumn filter
			// expressions. Filtering on it must not throw and must match nothing.
			Assert.Empty(FilterByName("O'[*%"));
			Assert.Equal(names, FilterByName(""));
		}

		[Fact]
		public void ExportedCatalogue_WithOnePriceChanged_ImportsBack_AndANewProjectGetsThatPrice()
		{
			string fileName = Path.Combine(catalogue.Folder, "export.xlsx");
			// The export handler asks for a file name. Ui.Run types this path into the save dialog
			// and confirms it.
			Ui.Run(() => Ui.Call(form, "btExport_Click", null, EventArgs.Empty), fileName);
			using (var document = new SLDocument(fileName))
			{
				int line = 1;
				// The pre-increment starts the scan at row 2, below the header, and it stops on
				// the row whose column A is KMC6.
				while (document.GetCellValueAsString(++line, 1) != "KMC6") { }
				// Column D holds the value the test expects to come back as KMC6's price.
				document.SetCellValue(line, 4, 123.45);
				document.SaveAs(fileName);
			}
			int count = Table.Rows.Count;

			Assert.Equal(new[] { BrabeVexStrings.ImportEnded }, Ui.Run(() => Ui.Call(form, "btImport_Click", null, EventArgs.Empty), fileName));
			Assert.Equal(count, Table.Rows.Count);
			// A new default project reads its parts through Part data. It showing 123.45 proves
			// the import reached the parts the program builds.
			Assert.Equal(123.45m, Project.CreateDefaultScaffolding().PartsList.FindRowByPartName("KMC6").Price);
		}

		[Fact]
		public void Import_UpdatesAddsAndRemovesRows_AndRewritesTheUserCatalogue()
		{
			string kept = (string)Table.Rows[0]["name"];
			// The workbook holds only two parts: an existing name with new values, and ZZNEW.
			// Every other catalogue row is missing from it, so the import is expected to delete
			// those rows, which leaves 2.
			string fileName = WriteImportWorkbook(
				new object[] { kept, "plancher modifié", 7.5, 30.25 },
				new object[] { "ZZNEW", "nouvelle pièce", 1.0, 2.0, 0.5 });

			List<string> messages = Ui.Run(() => Ui.Call(form, "btImport_Click", null, EventArgs.Empty), fileName);

			Assert.Equal(new[] { BrabeVexStrings.ImportEnded }, messages);
			Assert.Equal(2, Table.Rows.Count);
			var updated = (DatasetCatalog.CatalogRow)Table.Rows.Find(kept);
			// The short description comes back upper-cased: "plancher modifié" becomes "PLANCHER
			// MODIFIÉ".
			Assert.Equal("PLANCHER MODIFIÉ", updated.shortDescription);
			Assert.Equal(7.5, updated.weight);
			Assert.Equal(30.25, updated.price);
			// The fifth column, present only for ZZNEW, is read as the rental price.
			Assert.Equal(0.5, ((DatasetCatalog.CatalogRow)Table.Rows.Find("ZZNEW")).priceForRent);

			var written = new DatasetCatalog();
			// Reading the user file from disk proves it was rewritten, not just changed in memory.
			written.ReadXml(catalogue.UserFile);
			// The expected order assumes the kept name sorts before "ZZNEW" under ordinal
			// comparison.
			Assert.Equal(new[] { kept, "ZZNEW" }, written.Catalog.Rows.Cast<DatasetCatalog.CatalogRow>().Select(r => r.name).OrderBy(n => n, StringComparer.Ordinal));
			// After a successful import, the settings hold the MD5 of the imported workbook.
			Assert.Equal(Welrotix.Lib.Crypto.GetMd5Hash(fileName), Settings.Default.MD5CatalogFile);
		}

		[Fact]
		public void Import_BadWeightCell_IsReported_AndTheUserCatalogueIsNotRewritten()
		{
			string before = File.ReadAllText(catalogue.UserFile);
			int count = Table.Rows.Count;
			// Column C of row 3, the weight, holds text ("lourd"), so the import must report that
			// cell by its address.
			string fileName = WriteImportWorkbook(new object[] { (string)Table.Rows[0]["name"], "plancher", "lourd", 30.0 });

			List<string> messages = Ui.Run(() => Ui.Call(form, "btImport_Click", null, EventArgs.Empty), fileName);

			Assert.Single(messages);
			Assert.Contains("C3", messages[0]);
			// The user file must be byte-for-byte what it was before the import.
			Assert.Equal(before, File.ReadAllText(catalogue.UserFile));
			// The rows the import never reached stay in the catalogue.
			Assert.Equal(count, Table.Rows.Count);
		}
	}
}
