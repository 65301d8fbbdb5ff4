/*
 * Declares how errors, warnings, information, confirmations and UserException reports reach the
 * user; Confirm returns a bool.
 */
using BrabeVex.Exceptions;

namespace BrabeVex {
	internal interface IMessenger {
		void Error(string message);
		bool Confirm(string message);
		void Warning(string message);
		void Info(string message);
		void ShowUserException(UserException ex);
	}
}
