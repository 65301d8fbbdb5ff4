using System;

namespace BrabeVex.Exceptions {
	/// <summary>
	/// An error meant for the end user: only its message is shown.
	/// </summary>
	public class UserException : Exception {
		public UserException(string message)
			: base(message) {
		}

		public UserException(string message, Exception innerException)
			: base(message, innerException) {
		}
	}
}
