/*
 * Handles startup and holds the shared services of a Windows Forms application. Main sets up trace
 * logging, checks for a required SlimDX build, offers an update, and validates an authorization
 * code, falling back from the current code to an older one and then to an input dialog. It then
 * loads the parts catalog and runs the main form, and each failed step ends the process with its
 * own exit code. The other static members lazily create and cache shared state (address book,
 * catalog, SMTP client) from files under the user profile and from application settings, so
 * callers should use the properties rather than the fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using BrabeVex.CopyProtectionServices;
using BrabeVex.Properties;
using Welrotix.Lib.Win32;
using FormsApplication = System.Windows.Forms.Application;

namespace BrabeVex {
	static class Program {
		/// <summary>
		/// Main copies this constant character by character into a SecureString, which is then
		/// passed to every authorization check.
		/// </summary>
		public const String MASTER_KEY = @"MASTER_KEY_PLACEHOLDER";

		/// <summary>
		/// Null means not loaded yet; InvalidatedAddressBook resets it so the next AddressBook read
		/// reloads the file.
		/// </summary>
		static private DsAddresses addressBook;
		private static readonly String baseDirectory;
		static private DatasetCatalog catalog;
		static private SmtpClient smtpClient;
		static private readonly IMessenger messenger;

		public static String AddressBookFileName {
			get { return Path.Combine(DataDirectory, "addresses.xml"); }
		}

		public static DsAddresses AddressBook {
			get {
				if (addressBook != null) {
					return addressBook;
				}
				// The instance is cached before the read, so when ReadXml throws, the error is
				// shown once and later calls return this same object without retrying until the
				// cache is invalidated.
				addressBook = new DsAddresses();
				try {
					if (File.Exists(AddressBookFileName)) {
						addressBook.ReadXml(AddressBookFileName);
						// Marks the loaded rows as unchanged, so only edits made after loading
						// count as pending changes.
						addressBook.AcceptChanges();
					}
				}
				catch (Exception ex) {
					Trace.WriteLine(ex);
					Messages.Error(BrabeVexStrings.AddressBookReadError, FormsApplication.ProductName);
				}
				return addressBook;
			}
		}

		public static IMessenger Messenger {
			get { return messenger; }
		}

		public static void InvalidatedAddressBook() {
			addressBook = null;
		}

		/// <summary>
		/// The folder is created on any access where it is missing, so AddressBookFileName always
		/// points into an existing directory.
		/// </summary>
		public static String DataDirectory {
			get {
				String dataDirectory = Path.Combine(baseDirectory, "data");
				if (!Directory.Exists(dataDirectory)) {
					Directory.CreateDirectory(dataDirectory);
				}
				return dataDirectory;
			}
		}

		public static DatasetCatalog Catalog {
			get {
				if (catalog == null) {
					LoadCatalog();
				}
				return catalog;
			}
		}

		/// <summary>
		/// The per-user copy lives under LocalApplicationData, while DataDirectory is under the
		/// roaming ApplicationData. The first access copies the shipped catalog from StartupPath.
		/// Later, if the shipped file has a newer write time, the user is asked whether to replace
		/// their copy; answering No keeps it, and the question comes back on every access while the
		/// shipped file stays newer.
		/// </summary>
		public static String UserCatalogFullPath {
			get {
				var programDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				programDir = Path.Combine(programDir, FormsApplication.CompanyName);
				programDir = Path.Combine(programDir, FormsApplication.ProductName);
				if (!Directory.Exists(programDir)) {
					Directory.CreateDirectory(programDir);
				}
				var catalogFile = Path.Combine(programDir, "catalog.xml");
				var origCatalogFile = Path.Combine(FormsApplication.StartupPath, "catalog.xml");
				if (!File.Exists(catalogFile)) {
					File.Copy(origCatalogFile, catalogFile);
				}
				else if ((File.GetLastWriteTime(origCatalogFile) > File.GetLastWriteTime(catalogFile)) &&
				         (MessageBox.Show(BrabeVexStrings.NewCatalogVersionAvailable, FormsApplication.ProductName,
				                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
					File.Delete(catalogFile);
					File.Copy(origCatalogFile, catalogFile);
				}
				return catalogFile;
			}
		}

		public static String CatalogDirectory {
			get { return Path.Combine(FormsApplication.StartupPath, "Catalog"); }
		}

		public static MainForm MainForm { get; private set; }


		public static bool EmailSettingsOk {
			get {
				// Only these four settings are required; SmtpPort and SmtpSsl are not checked.
				return !String.IsNullOrEmpty(Settings.Default.Email) && !String.IsNullOrEmpty(Settings.Default.SmtpServer) &&
				       !String.IsNullOrEmpty(Settings.Default.SmtpUser) && !String.IsNullOrEmpty(Settings.Default.SmtpPassword);
			}
		}

		public static SmtpClient SmtpClient {
			get {
				// The client is built once from the settings at that moment, so later settings
				// changes have no effect until the setter assigns null or a new client.
				if (smtpClient == null) {
					smtpClient = new SmtpClient(Settings.Default.SmtpServer, Settings.Default.SmtpPort) {
						Credentials =
							new NetworkCredential(Settings.Default.SmtpUser, Settings.Default.SmtpPassword)
					};
					if (Settings.Default.SmtpSsl) {
						smtpClient.EnableSsl = true;
					}
				}
				return smtpClient;
			}
			set { smtpClient = value; }
		}

		public static String Version {
			get {
				var version = Assembly.GetExecutingAssembly().GetName().Version;
				return version.Major + "." + version.Minor + "." + version.Build;

			}
		}

		public static Stream LogFile { get; set; }

		public static void LoadAddressRow(Address address, DsAddresses.AddressesRow row) {
			address.Name = row.name;
			address.Street = row.street;
			address.Zip = row.zip;
			address.City = row.city;
			address.Country = row.country;
			address.Phone = row.phone;
			address.Fax = row.fax;
			address.Mobile = row.mobile;
			address.Email = row.email;
		}

		/// <summary>
		/// The catalog field is assigned before ReadXml, so after a read failure the Catalog
		/// property will not retry. Part.LoadData is hooked up only after a successful read.
		/// </summary>
		private static void LoadCatalog() {
			String catalogPath = UserCatalogFullPath;
			try {
				catalog = new DatasetCatalog();
				catalog.ReadXml(catalogPath);
				catalog.Catalog.DefaultView.Sort = "name, description";
				Part.LoadData = LoadPartData;
			}
			catch (Exception ex) {
				Trace.WriteLine(ex);
				Messages.Error(Translate.CatalogReadError, FormsApplication.ProductName);
			}
		}

		private static void LoadPartData(String name, out String shortDescription, out Decimal price, out Decimal priceForRent, out Decimal weight, out Part.Types type) {
			// Every out value is set on each path, whatever the lookup finds.
			shortDescription = "";
			price = 0;
			priceForRent = 0;
			weight = 0;
			if (String.IsNullOrEmpty(name)) {
				type = Part.Types.Unknown;
				return;
			}
			// Rows.Find needs a primary key on the Catalog table and returns null for an unknown
			// name. Unknown names fall through to type Unknown with zeroed values.
			var row = (DatasetCatalog.CatalogRow)catalog.Catalog.Rows.Find(name);
			if (row != null) {
				shortDescription = row.shortDescription;
				weight = (Decimal)row.weight;
				price = (Decimal)row.price;
				priceForRent = (Decimal)row.priceForRent;
				type = Part.Types.FromCatalog;
				return;
			}
			type = Part.Types.Unknown;
		}

		/// <summary>
		/// Returns true only once the updater has been started, which makes Main exit with code 3.
		/// Any failure while downloading or parsing the version is traced and gives false, so
		/// startup goes on.
		/// </summary>
		private static bool OkForUpdate() {
			using (var webClient = new WebClient()) {
				try {
					var versionString = webClient.DownloadString(Settings.Default.VersionUrl);
					var version = new Version(versionString);
					var installedVersion = Assembly.GetExecutingAssembly().GetName().Version;
					// Example: server text "1.5.0" against installed 1.4.3.0. The minor parts
					// compare 4 < 5, so CompareTo is negative and the prompt is shown.
					if (installedVersion.CompareTo(version) < 0) {
						if (MessageBox.Show(String.Format("Une nouvelle version de BrabeVex ({0}) est disponible.\nVoulez vous la télécharger ?", versionString), BrabeVexStrings.NewVersionAvailable, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
							try {
								String tmpExecutable = Path.Combine(Path.GetTempPath(), "brabevex-upd.exe");
								if (File.Exists(tmpExecutable)) {
									File.Delete(tmpExecutable);
								}
								// The updater is copied to the temp folder and run from there,
								// with the install folder passed as a quoted argument.
								File.Copy(Path.Combine(FormsApplication.StartupPath, "update.exe"), tmpExecutable);
								Process.Start(tmpExecutable, "\"" + FormsApplication.StartupPath + "\"");
								// A null destination with DelayUntilReboot asks Windows to delete
								// the temp copy at the next reboot.
								Kernel32.MoveFileEx(tmpExecutable, null, MoveFileExFlags.DelayUntilReboot);
								return true;
							}
							catch (Exception ex) {
								Trace.WriteLine(ex);
								MessageBox.Show(BrabeVexStrings.ErrorOccuredDuringUpdate + String.Format("\nMettez à jour manuellement le programme en vous rendant sur {0}", Settings.Default.DownloadUrl), BrabeVexStrings.Update, MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							}
						}
					}
				}
				catch (Exception ex) {
					Trace.WriteLine(ex);
				}
				return false;
			}
		}


		[STAThread]
		static int Main() {
			// The handlers are registered first, so exceptions during the rest of startup reach
			// ErrorReportManager.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			FormsApplication.ThreadException += Application_ThreadException;

			try {
				// File.Create overwrites the previous run's log. If creating it fails, the error
				// is only traced and startup continues without the file listener.
				LogFile = File.Create(Application.LogFilePath);
				var logger = new TextWriterTraceListener(LogFile);
				logger.Name = "main";
				Trace.Listeners.Add(logger);
				Trace.AutoFlush = true;
			}
			catch (Exception ex) {
				Trace.WriteLine(ex);
			}

			Trace.WriteLine(String.Format("{0} - {1} - {2} - {3} {4} bits", DateTime.Now, Environment.UserName, Environment.MachineName,
																Welrotix.Environment.OsCommercialName, (Welrotix.Environment.Is64BitOperatingSystem ? "64" : "32")));
			Trace.WriteLine("----");

			// Exit codes: 1 when SlimDX is missing, 3 when an update was launched, 2 when
			// authorization fails, 0 after the main form closes.
			if (!SlimDxIsInstalled()) {
				return 1;
			}

			if (OkForUpdate()) {
				return 3;
			}

			FormsApplication.EnableVisualStyles();
			FormsApplication.SetCompatibleTextRenderingDefault(false);

			var masterKey = new SecureString();
			var hardcodedMasterKey = MASTER_KEY;
			foreach (var c in hardcodedMasterKey) {
				masterKey.AppendChar(c);
			}

			// Stays None when no code is stored at all, which forces the authorization dialog.
			var result = CheckAuthorizationCodeResult.None;
			var authCode = Application.GetAuthCode();
			var copyProtection = new CopyProtection();
			if (!String.IsNullOrEmpty(authCode)) {
				result = CopyProtection.CheckAuthorizationCode(FormsApplication.CompanyName, FormsApplication.ProductName, authCode, masterKey);
			}
			else {
				// The older code format is consulted only when no current code is stored. It is
				// checked through the instance method, not the static one.
				authCode = Application.GetOldAuthCode();
				if (!String.IsNullOrEmpty(authCode)) {
					result = copyProtection.CheckOldAuthorizationCode(FormsApplication.ProductName, authCode, masterKey);
				}
			}
			if (CheckAuthorizationCodeResult.Ok != result) {
				// On the fallback path authCode holds the old code, and ShowAuthCodeForm checks it
				// with the current-format check to choose the dialog message.
				var result2 = ShowAuthCodeForm(masterKey, authCode);
				if (CheckAuthorizationCodeResult.Ok != result2) {
					return 2;
				}
			}

			// Loaded before MainForm is created so that Part.LoadData is in place when parts are
			// looked up.
			LoadCatalog();

			MainForm = new MainForm();
			FormsApplication.Run(MainForm);
			return 0;
		}

		private static bool SlimDxIsInstalled() {
			// Only this exact version built for AMD64 passes the check.
			if (GacUtil.IsAssemblyInGAC("SlimDX, Version=4.0.13.43, Culture=neutral, PublicKeyToken=b1b0c32fd1ffe4f9, processorArchitecture=AMD64")) {
				return true;
			}

			// Messenger is set by the static constructor, which runs before Main.
			Messenger.Error(@"SlimDX 4.0.13.43 n'est pas installé sur cette machine. Ce composant est indispensable au fonctionnement de BrabeVex. Vous devez réinstaller BrabeVex pour remettre en place cette dépendance.");
			return false;
		}

		/// <summary>
		/// Covers exceptions on non-UI threads; Application_ThreadException below covers those
		/// raised on the Windows Forms thread.
		/// </summary>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			if (e.ExceptionObject != null) {
				ErrorReportManager.HandleUnexpectedException((Exception)e.ExceptionObject);
			}
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			if (e.Exception != null) {
				ErrorReportManager.HandleUnexpectedException(e.Exception);
			}
		}

		/// <summary>
		/// A stored code is checked again only to pick the dialog message. A postponed system date
		/// ends the method without showing the dialog, and Main treats that as a failure. Any other
		/// result shows the dialog with its default message.
		/// </summary>
		private static CheckAuthorizationCodeResult ShowAuthCodeForm(SecureString masterKey, String authCode) {
			using (var idDialog = new RequestForAuthCodeForm()) {
				if (!String.IsNullOrEmpty(authCode)) {
					var result = CopyProtection.CheckAuthorizationCode(FormsApplication.CompanyName, FormsApplication.ProductName, authCode, masterKey);
					switch (result) {
						case CheckAuthorizationCodeResult.Expired:
							idDialog.Message = "La période de validité de votre code d'autorisation est dépassée.\nVous devez en demander un nouveau.";
							break;
						case CheckAuthorizationCodeResult.Invalid:
							idDialog.Message = "Le code d'autorisation enregistré n'est pas valide.\nVeuillez en demander un nouveau.";
							break;
						case  CheckAuthorizationCodeResult.SystemDateHasBeenPostponed:
							Messages.Error("Le système de protection contre la copie a détecté que la date système a été reculée.\nVeuillez la remettre à la date correcte.", FormsApplication.ProductName);
							return result;
					}
				}

				// The dialog runs its own message loop before MainForm exists. Only its AuthCodeOk
				// flag counts as success; closing it any other way returns None.
				FormsApplication.Run(idDialog);
				if (idDialog.AuthCodeOk) {
					return CheckAuthorizationCodeResult.Ok;
				}
			}
			return CheckAuthorizationCodeResult.None;
		}

		public static void SendMail(MailMessage msg) {
			try {
				Trace.WriteLine("Envoi d'un E-mail avec le serveur SMTP : " + SmtpClient.TargetName);
				SmtpClient.Send(msg);
				Trace.WriteLine("Message envoyé");
			}
			catch (SmtpException ex) {
				Trace.WriteLine(ex);
				Messages.Error(BrabeVexStrings.MessageCanNotBeSend + BrabeVexStrings.SmtpServerError + Environment.NewLine + ex.Message, FormsApplication.ProductName);
			}
			catch (Exception ex) {
				Trace.WriteLine(ex);
				Messages.Error(BrabeVexStrings.SendMailError, FormsApplication.ProductName);
			}

		}

		static Program() {
			// DataDirectory and the address book live under this roaming-profile folder, built
			// from the company and product names.
			baseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + FormsApplication.CompanyName + Path.DirectorySeparatorChar + FormsApplication.ProductName;
			messenger = new MessageBoxMessenger();
		}
	}
}
