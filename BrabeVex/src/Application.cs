using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace BrabeVex
{
    public static class Application
    {
        const string AUTH_CODE = "AuthCode";

        /// <summary>
        /// Log sits in the per-user temp folder as BrabeVex.log.
        /// </summary>
        public static string LogFilePath => Path.Combine(Path.GetTempPath(), nameof(BrabeVex) + ".log");

        public static MainForm MainWindow => Program.MainForm;

        /// <summary>
        /// Built from the assembly's company and product names, so changing either moves where the
        /// code is read and saved.
        /// </summary>
        private static string RegistryProductRootKey => "Software\\" + System.Windows.Forms.Application.CompanyName + "\\" + System.Windows.Forms.Application.ProductName + "\\";

        private static TraceSwitch traceSwitch;

        public static TraceSwitch TraceSwitch => traceSwitch ?? (traceSwitch = new TraceSwitch(System.Windows.Forms.Application.ProductName, null));

        /// <summary>
        /// Retrieves the authentification key from the registry
        /// </summary>
        internal static string GetAuthCode() => GetAuthCode(RegistryProductRootKey);

        private static string GetAuthCode(string subKeyName)
        {
            var key = Registry.CurrentUser.OpenSubKey(subKeyName);

            // get the auth code from the registry
            string name = null;
            if (key?.GetValue(AUTH_CODE) is var value)
            {
                // Null when the key or value is missing; a stored value that is not a string makes
                // this cast throw.
                name = (string)value;
            }
            return name;
        }

        internal static string GetOldAuthCode() => GetAuthCode("Software\\Belvoza Vellavo\\BrabeVex");

        /// <summary>
        /// Save the authentification key to the registery
        /// </summary>
        internal static void SaveAuthCode(string authCode)
        {
            // Empty codes are rejected too, though the exception type names only null.
            if (string.IsNullOrEmpty(authCode))
                throw new ArgumentNullException(nameof(authCode));

            Registry.CurrentUser.CreateSubKey(RegistryProductRootKey)?.SetValue(AUTH_CODE, authCode);  // save in the registry
        }

        public static ProjectCollection ProjectManager { get; } = new ProjectCollection();
    }
}
