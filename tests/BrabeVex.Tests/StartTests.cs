/*
 * Tests start-up services: the copy-protection date check, the authorization code form, the update
 * check, unexpected-error reporting, and the registration request. The last three talk to a
 * StandInServer listening on a localhost prefix. Dialogs.Run and Ui.Run collect the text of every
 * message box shown, so a test can assert what the user would have read. Registry keys go under
 * the current user and are removed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using BrabeVex.CopyProtectionServices;
using Microsoft.Win32;
using WebServices;
using Xunit;

namespace BrabeVex.Tests
{
	/// <summary>
	/// Closes every message box shown while an action runs, and hands every other dialog to a handler.
	/// </summary>
	internal static class Dialogs
	{
		public static List<string> Run(Action action, Action<Form> handler = null)
		{
			var messages = new List<string>();
			// A WinForms timer ticks on the calling thread's message loop, so it only fires while
			// the action pumps messages, for example inside a modal dialog.
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					// The forms are copied to a list first, because closing one changes OpenForms.
					foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
					{
						if (form.GetType().Name == "MessageBoxForm")
						{
							// The captured text joins every control's text, then the caption.
							messages.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)) + form.Text);
							form.Close();
						}
						else if (form.Modal)
						{
							// Other modal forms go to the handler on every tick for as long as
							// they stay open.
							handler?.Invoke(form);
						}
					}
				};
				timer.Start();
				action();
			}
			return messages;
		}
	}

	public class StartTests
	{
		private const string Company = "BrabeVexTests";
		private const string Product = "StartTests";
		private const string Prefix = "http://localhost:8765/";

		/// <summary>
		/// A fresh SecureString filled from Program.MASTER_KEY, for the check call that takes one.
		/// </summary>
		private static SecureString Key()
		{
			var key = new SecureString();
			foreach (var c in Program.MASTER_KEY)
				key.AppendChar(c);
			return key;
		}

		private static void ClearRegistry()
		{
			// Passing false means no exception if the key does not exist.
			Registry.CurrentUser.DeleteSubKeyTree("Software\\" + Company, false);
		}

		[Fact]
		public void CopyProtection_SystemDateBeforeRecordedOne_IsPostponed()
		{
			try
			{
				using (var key = Registry.CurrentUser.CreateSubKey("Software\\" + Company + "\\" + Product))
					key.SetValue("LastCheck", DateTime.Today.AddDays(10).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
				Assert.Equal(CheckAuthorizationCodeResult.SystemDateHasBeenPostponed, CopyProtection.CheckAuthorizationCode(Company, Product, "4DQS-9FBG-Z8L6-MNT5-CKXP-7RYA", Key()));
			}
			finally
			{
				ClearRegistry();
			}
		}

		[Fact]
		public void AuthCodeForm_MadeUpCode_IsNotSaved()
		{
			string before = BrabeVex.Application.GetAuthCode();
			using (var form = new AuthCodeForm())
			{
				form.Show();
				var flags = BindingFlags.Instance | BindingFlags.NonPublic;
				((TextBox)typeof(AuthCodeForm).GetField("tbAuthCode", flags).GetValue(form)).Text = "4DQS-9FBG-Z8L6-MNT5-CKXP-7RYA";
				// A refused code must show no message box; the form stays open with its error
				// label visible.
				var messages = Dialogs.Run(() => ((Button)typeof(AuthCodeForm).GetField("btOk", flags).GetValue(form)).PerformClick());

				Assert.Empty(messages);
				Assert.True(form.Visible);
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				Assert.True(((Label)typeof(AuthCodeForm).GetField("lbError", flags).GetValue(form)).Visible);
			}
			// The stored authorization code must be unchanged.
			Assert.Equal(before, BrabeVex.Application.GetAuthCode());
		}

		[Fact]
		public void OkForUpdate_NewerVersionOnline_IsOffered_AndDeclinedReturnsFalse()
		{
			using (var server = new StandInServer(Prefix, "99.0", null))
			{
				server.Start();
				bool result = true;
				var messages = Ui.Run(() => result = (bool)typeof(Program).GetMethod("OkForUpdate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));

				Assert.False(result);
				Assert.Contains("(99.0)", Assert.Single(messages));
			}
		}

		[Fact]
		public void UnexpectedException_IsReportedToStandIn_AndTheUserShownItsId()
		{
			using (var server = new StandInServer(Prefix, null, null))
			{
				server.Start();
				var messages = Ui.Run(() => ErrorReportManager.HandleUnexpectedException(new InvalidOperationException("panne de test")));

				// The single message must contain the exception text and then a 32-character
				// hexadecimal event id.
				Assert.Matches("panne de test(.|\n)*identifiant de l'événement : [0-9a-f]{32}", Assert.Single(messages));
			}
		}

		[Fact]
		public void SendAuthCodeRequest_ReachesStandIn_AndIsRefused()
		{
			using (var server = new StandInServer(Prefix, null, null))
			{
				server.Start();
				string reply = SoftwareRegistration.SendAuthCodeRequest("Jean Essai", "jean.essai@example.com", "Essais SA");

				Assert.NotEqual("OK", reply);
				Assert.Equal(StandInServer.RegisterRefusal, reply);
			}
		}
	}
}
