using System;
using System.Text.RegularExpressions;

namespace BrabeVex {
	/// <summary>
	/// Checks of user input.
	/// </summary>
	internal static class Validate {
		static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.CultureInvariant);

		/// <summary>
		/// True when the text has the form of an e-mail address (local part, @, domain with a dot).
		/// </summary>
		public static bool IsEmail(String text) {
			return !String.IsNullOrEmpty(text) && EmailRegex.IsMatch(text.Trim());
		}
	}
}
