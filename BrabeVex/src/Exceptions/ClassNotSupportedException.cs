using System;

namespace BrabeVex.Exceptions {
	/// <summary>
	/// Thrown when the chosen equipment does not support the scaffolding's work class.
	/// </summary>
	public class ClassNotSupportedException : ApplicationException {
		public ClassNotSupportedException(string message)
			: base(message) {
		}
	}
}
