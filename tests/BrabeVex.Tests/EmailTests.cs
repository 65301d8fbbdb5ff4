/*
 * Drives the send-email command end to end without a network. The SMTP client is replaced by one
 * that writes each message as a file into a temporary pickup folder, and Answer replies to the
 * dialogs the command opens. The constructor saves the four mail settings it overwrites; Dispose
 * puts them back, clears the client and the active project, and deletes the folder. One test reads
 * the written message back and checks sender, recipient and the single PDF attachment, whose page
 * count must equal both documents rendered on their own. The other blanks the SMTP server and
 * expects one message and no file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrabeVex.Properties;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace BrabeVex.Tests
{
	public class EmailTests : IDisposable
	{
		private readonly string pickup = Path.Combine(Path.GetTempPath(), "BrabeVexMail" + Guid.NewGuid().ToString("N"));
		private readonly string[] saved;

		public EmailTests()
		{
			Directory.CreateDirectory(pickup);
			DocumentsTests.LoadCatalogue();
			var s = Settings.Default;
			// Saved in this order and restored by index in Dispose, so the two orders must match.
			saved = new[] { s.Email, s.SmtpServer, s.SmtpUser, s.SmtpPassword };
			s.Email = "bureau@example.com";
			s.SmtpServer = "smtp.example.com";
			s.SmtpUser = "bureau";
			s.SmtpPassword = "secret";
			s.UseDefaultEmailClient = false;
			s.ExportType = 0;
			// Pickup-directory delivery writes each message as a file into pickup instead of
			// connecting to the server.
			Program.SmtpClient = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = pickup };

			var project = Project.CreateDefaultScaffolding();
			project.Name = "Essai envoi";
			// The command works on the active project; its name gives the attachment file name
			// checked below.
			BrabeVex.Application.ProjectManager.ActiveProject = project;
		}

		public void Dispose()
		{
			var s = Settings.Default;
			s.Email = saved[0];
			s.SmtpServer = saved[1];
			s.SmtpUser = saved[2];
			s.SmtpPassword = saved[3];
			Program.SmtpClient = null;
			BrabeVex.Application.ProjectManager.ActiveProject = null;
			Directory.Delete(pickup, true);
		}

		/// <summary>
		/// Ticks the given entries of ChooseAttachmentsForm and sends; takes the current (only) address of the address book.
		/// </summary>
		private static void Answer(Form form, params string[] entries)
		{
			if (form is ChooseAttachmentsForm)
			{
				var list = (CheckedListBox)typeof(ChooseAttachmentsForm).GetField("clbFormats", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				for (int i = 0; i < list.Items.Count; i++)
					list.SetItemChecked(i, entries.Contains(list.Items[i].ToString()));
				form.DialogResult = DialogResult.OK;
			}
			else if (form is AddressBookForm)
			{
				// OK keeps the address book's current row as the recipient.
				form.DialogResult = DialogResult.OK;
			}
		}

		[Fact]
		public void SendEmail_PartsListAndLoads_SendsOnePdfToChosenRecipient()
		{
			var book = Program.AddressBook;
			var row = (DsAddresses.AddressesRow)book.Addresses.NewRow();
			row.name = "Client Essai";
			row.email = "client@example.com";
			book.Addresses.Rows.Add(row);
			// The added row must be the book's only address, so that it becomes the recipient; the
			// finally block runs even when the command throws.
			try
			{
				var messages = Dialogs.Run(() => new Commands.SendEmail().Execute(),
					form => Answer(form, Render.GetPartListExportType(ExportType.PartList_Color), BrabeVexStrings.CalculationsLoadsPageTitle));
				// The test expects Dialogs.Run to return no messages from this run.
				Assert.Empty(messages);
			}
			finally
			{
				Program.InvalidatedAddressBook();
			}

			// CRLF is folded to LF so that the multiline patterns can anchor on line starts;
			// Single requires exactly one message file.
			var mail = File.ReadAllText(Directory.GetFiles(pickup).Single()).Replace("\r\n", "\n");
			Assert.Matches(@"(?m)^To: .*client@example\.com", mail);
			Assert.Matches(@"(?m)^From: .*bureau@example\.com", mail);
			// Captures the base64 body of each PDF part: the content-type line, any further header
			// lines, the blank line, then the encoded lines.
			var pdfs = Regex.Matches(mail, @"content-type: application/pdf;[^\n]*\n(?:[^\n]+\n)*\n([A-Za-z0-9+/=\r\n]+)", RegexOptions.IgnoreCase);
			Assert.Single(pdfs);
			Assert.Contains("Essai envoi.pdf", mail);

			var attached = PdfReader.Open(new MemoryStream(System.Convert.FromBase64String(pdfs[0].Groups[1].Value)), PdfDocumentOpenMode.Import);
			// The single attachment holds both chosen documents, parts list and loads calculation,
			// so its pages are their sum, each document rendered alone here.
			Assert.Equal(PageCount(new PartsListServices.MaterialList().MakeDoc()) + PageCount(new CalculationsServices.CalculationsLoads().MakeDoc()), attached.PageCount);
		}

		private static int PageCount(MigraDocCore.DocumentObjectModel.Document doc)
		{
			// true makes the renderer write Unicode text.
			var renderer = new PdfDocumentRenderer(true) { Document = doc };
			renderer.RenderDocument();
			return renderer.PdfDocument.PageCount;
		}

		[Fact]
		public void SendEmail_IncompleteSmtpSettings_SendsNothing()
		{
			// An empty server leaves the settings incomplete; the command must report it once and
			// write nothing into the pickup folder.
			Settings.Default.SmtpServer = "";
			var messages = Dialogs.Run(() => new Commands.SendEmail().Execute(),
				form => Answer(form, Render.GetPartListExportType(ExportType.PartList_Color)));

			Assert.Single(messages);
			Assert.Empty(Directory.GetFiles(pickup));
		}
	}
}
