/*
 * Drives the program's dialogs on Mono through their private controls. Fields are read by
 * reflection, and the protected OnValidated and OnSelectionChangeCommitted are invoked to stand in
 * for the user leaving a field or picking in a list, since setting a value from code raises
 * neither. Wizard tests step through pages with NextPage and PrevPage, then check the Scaffolding
 * the wizard produced. Form tests close through Ok so the form's own closing logic runs, while
 * MessageBoxCloser gathers message box captions so that errors become data instead of blocking.
 * The address book and preferences tests swap files, settings and Program statics, and put them
 * back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Welrotix.Wizard;
using Xunit;

namespace BrabeVex.Tests
{
	public class DialogsTests
	{
		/// <summary>
		/// Static is included, so Get also works on static fields.
		/// </summary>
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		/// <summary>
		/// Program's static members are reached through this Type found by its full name in the
		/// program assembly.
		/// </summary>
		static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("BrabeVex.Program");

		static T Get<T>(object form, string field)
		{
			// An unknown field name makes GetField return null and fails here with a
			// NullReferenceException.
			return (T)form.GetType().GetField(field, Any).GetValue(form);
		}

		// What the framework raises when the user leaves a field or picks in a list.
		static void Validated(Control c)
		{
			// OnValidated is protected on Control, so it is invoked through reflection.
			typeof(Control).GetMethod("OnValidated", Any).Invoke(c, new object[] { EventArgs.Empty });
		}

		static void Pick(ComboBox cb, int index)
		{
			cb.SelectedIndex = index;
			// Setting SelectedIndex raises SelectedIndexChanged only. This raises the commit event
			// too, for handlers that listen only to user picks.
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", Any).Invoke(cb, new object[] { EventArgs.Empty });
		}

		// Closes a non-modal dialog the way its OK button would.
		static void Ok(Form form)
		{
			// A FormClosing handler can cancel Close, leaving the form open; the Class6 test below
			// relies on that.
			form.DialogResult = DialogResult.OK;
			form.Close();
		}

		/// <summary>
		/// Closes every message box shown while it lives and keeps their captions.
		/// </summary>
		sealed class MessageBoxCloser : IDisposable
		{
			/// <summary>
			/// Holds the captions (window titles) of closed message boxes, not their body text.
			/// </summary>
			public readonly List<string> Captions = new List<string>();
			/// <summary>
			/// Ticks only while a message loop runs, for example inside a modal box. Dispose stops
			/// it.
			/// </summary>
			readonly Timer timer = new Timer { Interval = 100 };

			public MessageBoxCloser()
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
					{
						Captions.Add(f.Text);
						f.Close();
					}
				};
				timer.Start();
			}

			public void Dispose()
			{
				timer.Dispose();
			}
		}

		[Fact]
		public void WizardRunPageByPageGivesTheProjectOfItsPages()
		{
			using (var boxes = new MessageBoxCloser())
			using (var form = new ScaffoldingWizardForm(Project.CreateDefaultScaffolding()))
			{
				DialogResult result = DialogResult.None;
				// The result is captured on FormClosed because the form is disposed only later, at
				// the end of the using block.
				form.FormClosed += (s, e) => result = form.DialogResult;
				form.Show();
				var wizard = Get<Wizard>(form, "wizard");
				Assert.Same(Get<WizardPage>(form, "wpWorkClass"), wizard.Page);
				// Exactly one wizard page is visible at a time.
				Assert.Single(wizard.Pages, p => p.Visible);

				// Index 2 is expected to give WorkClassEnum.Class3, as checked at the end.
				Get<ComboBox>(form, "cbWorkClass").SelectedIndex = 2;
				wizard.NextPage();
				Assert.Same(Get<WizardPage>(form, "wpTypeAndRailing"), wizard.Page);
				Assert.Single(wizard.Pages, p => p.Visible);

				wizard.NextPage();
				var length = Get<NumericUpDown>(form, "udFacadeLength");
				length.Value = 10;
				// Raising Validated makes the form take the new length, as if the user had left
				// the field.
				Validated(length);
				var height = Get<NumericUpDown>(form, "udFacadeHeight");
				height.Value = 6;
				Validated(height);
				wizard.NextPage();

				// The bay grid has one more column than there are bays, as the assertion on
				// Bays.Count confirms.
				int bays = Get<DataGridView>(form, "dgvBays").ColumnCount - 1;
				wizard.NextPage();
				// Each level row of this grid is expected to become one cell in every bay.
				int levels = Get<DataGridView>(form, "dgvLevels").RowCount;
				wizard.NextPage();
				// Console index 1 is expected to give ConsoleType.Width40 on the top cell.
				Pick(Get<ComboBox>(form, "cbConsoleFacade"), 1);
				wizard.NextPage();
				Assert.Same(Get<WizardPage>(form, "wpSummary"), wizard.Page);
				// The terminate button is hidden on the summary page, so the next NextPage
				// finishes the wizard and closes with OK.
				Assert.False(wizard.btTerminate.Visible);
				wizard.NextPage();

				Assert.Equal(DialogResult.OK, result);
				// Running the whole wizard must raise no message box.
				Assert.Empty(boxes.Captions);
				Scaffolding scaffolding = form.Project.Scaffoldings[0];
				Assert.Equal(WorkClassEnum.Class3, scaffolding.WorkClass);
				Assert.Equal(EquipmentTypeEnum.MetrixH, scaffolding.Type);
				Assert.Equal(10m, scaffolding.Frontage.Length.Meter);
				Assert.Equal(6m, scaffolding.Frontage.Height.Meter);
				Assert.True(bays > 0);
				Assert.Equal(bays, scaffolding.Bays.Count);
				Assert.All(scaffolding.Bays, b => Assert.Equal(levels, b.Cells.Count));
				Assert.Equal(ConsoleType.Width40, scaffolding.LeftBay.TopCell.ConsoleFrontage);
			}
		}

		[Fact]
		public void WizardWithoutADivisionWidthOrWithTheGroundLevelAloneKeepsGoing()
		{
			using (new MessageBoxCloser())
			using (var form = new ScaffoldingWizardForm(Project.CreateDefaultScaffolding()))
			{
				form.Show();
				var wizard = Get<Wizard>(form, "wizard");
				// Passes the first two pages with their default values.
				wizard.NextPage();
				wizard.NextPage();
				var length = Get<NumericUpDown>(form, "udFacadeLength");
				length.Value = 10;
				Validated(length);
				wizard.NextPage();
				// 10 m is divided into 3, 3, 3 and 0.7 m; without the first three bays the left one
				// has a width that the division list lacks.
				var bays = Get<DataGridView>(form, "dgvBays");
				for (int i = 0; i < 3; i++)
				{
					// Column 1 of row 0 is the first bay. Removing it three times leaves only the
					// 0.7 m bay.
					bays.CurrentCell = bays.Rows[0].Cells[1];
					Get<Button>(form, "btRemoveBays").PerformClick();
				}
				wizard.PrevPage();
				wizard.PrevPage();
				wizard.PrevPage();
				var cellLengths = Get<ComboBox>(form, "cbCellLengths");
				// Picking the work class again through a commit resets the division width list,
				// which is left with no selection.
				Pick(Get<ComboBox>(form, "cbWorkClass"), 2);
				Assert.Null(cellLengths.SelectedItem);
				wizard.NextPage();
				wizard.NextPage();
				wizard.NextPage();
				// With no division width chosen, applying the division must keep the wizard on the
				// length page and leave the 0.7 m bay as it is.
				Get<Button>(form, "btDivideApply").PerformClick();
				Assert.Same(Get<WizardPage>(form, "wpLength"), wizard.Page);
				Assert.Equal(0.7m, form.scaffolding.LeftBay.Width.Meter);

				wizard.NextPage();
				var levels = Get<DataGridView>(form, "dgvLevels");
				foreach (DataGridViewRow row in levels.Rows)
					row.Selected = row.Index < levels.RowCount - 1;
				Get<Button>(form, "btDeleteLevels").PerformClick();
				Get<NumericUpDown>(form, "udCylinderHeight").Value = 10;
				// After deleting, only the ground level remains, and the left bay has a single
				// cell.
				Assert.Equal(1, levels.RowCount);
				Assert.Single(form.scaffolding.LeftBay.Cells);
			}
		}

		[Fact]
		public void WizardTerminateOnTheTypePageAppliesTheChosenTypeAndCloses()
		{
			Project project = Project.CreateDefaultScaffolding();
			// The type is set on the project before the wizard exists, to check that it survives
			// the page's own setup.
			project.Scaffoldings[0].Type = EquipmentTypeEnum.Metrix100;
			using (var form = new ScaffoldingWizardForm(project))
			{
				DialogResult result = DialogResult.None;
				form.FormClosed += (s, e) => result = form.DialogResult;
				form.Show();
				var wizard = Get<Wizard>(form, "wizard");
				wizard.NextPage();
				// The type set before the page is first shown is still selected once the page sets its work class.
				var types = Get<ComboBox>(Get<EquipmentTypeAndRailing>(form, "equipmentTypeAndRailing"), "cbEquipmentType");
				Assert.Equal(EquipmentTypeEnum.Metrix100, ((EquipmentTypeComboBoxItem)types.SelectedItem).Value);
				// Index 1 is expected to be Metrix70.
				Pick(types, 1);
				// Terminate is pressed on the type page itself, before the wizard's later pages
				// are reached.
				wizard.btTerminate.PerformClick();

				Assert.Equal(DialogResult.OK, result);
				Assert.Equal(EquipmentTypeEnum.Metrix70, form.Project.Scaffoldings[0].Type);
			}
		}

		[Fact]
		public void EquipmentTypeAndRailingShowsTheTypeSetBeforeItIsShown()
		{
			using (var form = new Form())
			{
				// Both properties are set before the control has a handle; Show then creates it
				// and fills the list.
				var control = new EquipmentTypeAndRailing { WorkClass = WorkClassEnum.Class3, EquipmentType = EquipmentTypeEnum.Metrix70 };
				form.Controls.Add(control);
				form.Show();
				Assert.Equal(EquipmentTypeEnum.Metrix70, ((EquipmentTypeComboBoxItem)Get<ComboBox>(control, "cbEquipmentType").SelectedItem).Value);
			}
		}

		[Fact]
		public void EditCellFormWritesTheChosenConsoleBackOnOk()
		{
			Scaffolding scaffolding = Project.CreateDefaultScaffolding().Scaffoldings[0];
			// Values[1] is the left bay's second cell.
			Cell cell = scaffolding.LeftBay.Cells.Values[1];
			using (var form = new EditCellForm(cell))
			{
				form.Show();
				Get<ComboBox>(form, "cbConsoleFacade").SelectedIndex = 2;
				Ok(form);
			}
			// Checked after the form is disposed: OK must already have written the console back to
			// the cell.
			Assert.Equal(ConsoleType.Width70, cell.ConsoleFrontage);
		}

		[Fact]
		public void EditGlobalParamsFormShowsTheModelRefusalOfMetrixHInClass6()
		{
			Scaffolding scaffolding = Project.CreateDefaultScaffolding().Scaffoldings[0];
			scaffolding.WorkClass = WorkClassEnum.Class3;
			scaffolding.Type = EquipmentTypeEnum.Metrix100;
			using (var boxes = new MessageBoxCloser())
			using (var form = new EditGlobalParamsForm(scaffolding))
			{
				form.Show();
				// Class index 5 together with type index 0 is the pair the model refuses, per the
				// test name.
				Get<ComboBox>(form, "cbWorkClass").SelectedIndex = 5;
				Get<ComboBox>(form, "cbEquipmentTypes").SelectedIndex = 0;
				Ok(form);

				Assert.Equal(new[] { "Erreur" }, boxes.Captions);
				// The refusal cancels the close, so the form stays visible and the scaffolding
				// keeps its old class and type.
				Assert.True(form.Visible);
				Assert.Equal(WorkClassEnum.Class3, scaffolding.WorkClass);
				Assert.Equal(EquipmentTypeEnum.Metrix100, scaffolding.Type);
			}
		}

		// Types a text into a cell of the grid as the user would, through its editing control.
		static void Type(DataGridView grid, int row, string column, string text)
		{
			grid.CurrentCell = grid.Rows[row].Cells[column];
			// BeginEdit(true) selects the cell text, and the editing control's text then replaces
			// it. EndEdit commits the value to the cell as typing would.
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		// Runs the test on an address book file holding the given text (none if null), read afresh as at start-up.
		static void WithAddressBook(string text, Action<string> test)
		{
			// The current file's bytes are kept, or null if it is absent, so finally can restore
			// it exactly, including its absence.
			string file = (string)ProgramType.GetProperty("AddressBookFileName").GetValue(null);
			byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				if (text == null) File.Delete(file); else File.WriteAllText(file, text);
				// Clears Program's cached address book so the next reader parses the file just
				// written. The same call in finally keeps the test's book from lingering for later
				// code.
				ProgramType.GetMethod("InvalidatedAddressBook").Invoke(null, null);
				test(file);
			}
			finally
			{
				if (before == null) File.Delete(file); else File.WriteAllBytes(file, before);
				ProgramType.GetMethod("InvalidatedAddressBook").Invoke(null, null);
			}
		}

		[Fact]
		public void AddressesTypedInTheGridAreSaved_AndShownForSelectionAfterARestart()
		{
			WithAddressBook(null, file =>
			{
				using (var form = new AddressBookForm(AddressBookForm.Mode.Manage))
				{
					form.Show();
					var grid = Get<DataGridView>(form, "dgvAddresses");
					foreach (string name in new[] { "Beta BTP", "Alpha SA" })
					{
						// Each click appends a row, so the name and city are typed into the last
						// row. The names are entered out of alphabetical order.
						Get<Button>(form, "btAdd").PerformClick();
						Type(grid, grid.Rows.Count - 1, "dgc_name", name);
						Type(grid, grid.Rows.Count - 1, "dgc_city", "Lyon");
					}
					Ok(form);
				}
				var saved = new DsAddresses();
				saved.ReadXml(file);
				Assert.Equal(new[] { "Alpha SA", "Beta BTP" }, saved.Addresses.Rows.Cast<DsAddresses.AddressesRow>().Select(r => r.name).OrderBy(n => n));

				// Clears the cache again, as a restart would, so the selection form reads the
				// saved file.
				ProgramType.GetMethod("InvalidatedAddressBook").Invoke(null, null);
				using (var form = new AddressBookForm(AddressBookForm.Mode.Selection))
				{
					form.Show();
					var grid = Get<DataGridView>(form, "dgvAddresses");
					// In selection mode the grid lists Alpha SA first, although it was typed
					// second.
					Assert.Equal("Alpha SA", grid.Rows[0].Cells["dgc_name"].Value);
					grid.CurrentCell = grid.Rows[1].Cells["dgc_name"];
					Ok(form);
					// The selected address is taken from the current row, row 1, which is Beta
					// BTP.
					Assert.Equal("Beta BTP", form.SelectedAddress.Name);
					Assert.Equal("Lyon", form.SelectedAddress.City);
				}
			});
		}

		[Fact]
		public void CancelAfterARestartDropsOnlyTheEditsOfThisVisit()
		{
			// The file holds one Alpha SA address in the data set's XML namespace.
			WithAddressBook("<DsAddresses xmlns=\"http://tempuri.org/DsAddresses.xsd\"><Addresses><name>Alpha SA</name></Addresses></DsAddresses>", file =>
			{
				using (var form = new AddressBookForm(AddressBookForm.Mode.Manage))
				{
					form.Show();
					Type(Get<DataGridView>(form, "dgvAddresses"), 0, "dgc_name", "Gamma");
					Get<Button>(form, "btCancel").PerformClick();
					// Cancel is clicked, then the form is closed.
					form.Close();
				}
				using (var form = new AddressBookForm(AddressBookForm.Mode.Manage))
				{
					form.Show();
					// A later OK in a new visit saves the book; the file must keep Alpha SA and
					// not contain Gamma.
					Ok(form);
				}
				Assert.Contains("<name>Alpha SA</name>", File.ReadAllText(file));
				Assert.DoesNotContain("Gamma", File.ReadAllText(file));
			});
		}

		[Fact]
		public void PrefsFormOkSavesTheSmtpSettingsAndResetsTheSmtpClient()
		{
			var settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("BrabeVex.Properties.Settings").GetProperty("Default").GetValue(null);
			// The original server and port are kept, so the finally block can restore and save
			// them after OK has saved the test values.
			object server = settings["SmtpServer"], port = settings["SmtpPort"];
			var smtpClient = ProgramType.GetField("smtpClient", Any);
			// Program gets a MainForm and a live SmtpClient first, so the test can see OK reset
			// the client to null.
			ProgramType.GetProperty("MainForm").SetValue(null, new MainForm());
			smtpClient.SetValue(null, new SmtpClient());
			try
			{
				using (var form = new PrefsForm())
				{
					form.Show();
					Get<TextBox>(form, "tbSmtp").Text = "localhost";
					Get<TextBox>(form, "tbPort").Text = "2525";
					Ok(form);
				}
				Assert.Equal("localhost", settings["SmtpServer"]);
				// The port text "2525" must be stored as the integer 2525.
				Assert.Equal(2525, settings["SmtpPort"]);
				Assert.Null(smtpClient.GetValue(null));
			}
			finally
			{
				ProgramType.GetProperty("MainForm").SetValue(null, null);
				settings["SmtpServer"] = server;
				settings["SmtpPort"] = port;
				settings.Save();
			}
		}

		[Fact]
		public void PrefsFormTestButtonShowsThatTheServerGreets()
		{
			// Port 0 lets the system choose a free port, which is read back from LocalEndpoint
			// below.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// A one-shot server accepts one client, sends the SMTP 220 "service ready" greeting,
			// then waits for one line before closing.
			Task.Run(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				using (var writer = new StreamWriter(client.GetStream()))
				using (var reader = new StreamReader(client.GetStream()))
				{
					writer.Write("220 localhost ESMTP\r\n");
					writer.Flush();
					reader.ReadLine();
				}
			});
			try
			{
				using (var form = new PrefsForm())
				{
					form.Show();
					// The SMTP fields are filled with the loopback address and the listener's
					// port.
					Get<CheckBox>(form, "chUseDefaultEmailClient").Checked = false;
					Get<TextBox>(form, "tbSmtp").Text = "127.0.0.1";
					Get<TextBox>(form, "tbPort").Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
					// PerformClick is run through Ui.Run, and exactly one message box, the success
					// text, must appear.
					Assert.Equal(new[] { BrabeVexStrings.SmtpConnectionTestSuccess }, Ui.Run(Get<Button>(form, "btTest").PerformClick));
					// Closed without saving.
					form.DialogResult = DialogResult.Cancel;
				}
			}
			finally
			{
				// Stop in finally releases the port even when an assertion fails.
				listener.Stop();
			}
		}
	}
}
