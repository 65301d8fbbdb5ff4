using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Management;
using Welrotix.LogAgent;
using BrabeVex.CopyProtectionServices;
using BrabeVex.Properties;

namespace BrabeVex {
    /// <summary>
    /// Regroup all methods required for the software registration
    /// </summary>
    internal static class SoftwareRegistration {
        /// <summary>
        /// Posts the software registration form to the registration server
        /// </summary>
        /// <param name="person">Name of the person registering the software</param>
        /// <param name="email">Email of the person registering the software</param>
        /// <param name="organization">Name of the organisation</param>
        /// <returns>The registration code.</returns>
        public static string SendAuthCodeRequest(string person, string email, string organization) {
            // The form sends the raw computer code and machine name so the server can tie the
            // registration to this computer.
            var computerCode = new ComputerCode();
            var nvc = new NameValueCollection();
            nvc["person"] = person;
            nvc["email"] = email;
            nvc["company"] = organization;
            nvc["computer_name"] = Environment.MachineName;
            nvc["computer_code"] = computerCode.RawCode;
            string Url = Settings.Default.RegisterUrl;
            // The user agent is set on the shared HttpPost before sending, so it applies to this
            // request and any later ones.
            HttpPost.UserAgent = System.Windows.Forms.Application.ProductName;
            // Whatever the server answers is returned as the registration code.
            return HttpPost.Send(Url, nvc);
        }
    }
}
