using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace Welrotix.LogAgent {
	/// <summary>
	/// Posts an HTML form (application/x-www-form-urlencoded) and returns the reply body.
	/// A WebException is passed on to the caller.
	/// </summary>
	public static class HttpPost {
		public static String UserAgent { get; set; }

		public static String Send(String url, NameValueCollection fields) {
			var body = new StringBuilder();
			foreach (String name in fields) {
				if (body.Length > 0) {
					body.Append('&');
				}
				// A null value is sent as an empty field. Names and values are percent-encoded as
				// UTF-8, so "a b" is sent as "a%20b".
				body.Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(fields[name] ?? ""));
			}
			var data = Encoding.UTF8.GetBytes(body.ToString());

			var request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			// This is a byte count, not a character count: "é" takes two bytes in UTF-8.
			request.ContentLength = data.Length;
			if (!String.IsNullOrEmpty(UserAgent)) {
				request.UserAgent = UserAgent;
			}
			using (var stream = request.GetRequestStream()) {
				stream.Write(data, 0, data.Length);
			}
			using (var response = request.GetResponse())
			using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
				return reader.ReadToEnd();
			}
		}
	}
}
