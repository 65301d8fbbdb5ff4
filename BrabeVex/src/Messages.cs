using System.Windows.Forms;
using BrabeVex.Exceptions;

namespace BrabeVex {
	/// <summary>
	/// Modal message boxes shown to the user.
	/// </summary>
	internal static class Messages {
		public static void Error(string text, string caption) {
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Shows only the message of the exception, without technical detail.
		/// </summary>
		public static void Error(UserException ex) {
			Error(ex.Message, System.Windows.Forms.Application.ProductName);
		}

		public static void Info(string text) {
			MessageBox.Show(text, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Stop(string text) {
			MessageBox.Show(text, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}
	}
}
