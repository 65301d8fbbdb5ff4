/*
 * Shows messages to the user through WinForms message boxes. Error opens a modal dialog with an
 * error icon and blocks until the user dismisses it.
 */
using System.Windows.Forms;
using BrabeVex.Exceptions;

namespace BrabeVex
{
    internal class MessageBoxMessenger : IMessenger
    {
        #region Implementation of IMessenger

        public void Error(string message)
        {
            MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns false without showing anything, so callers see every confirmation as declined.
        /// </summary>
        public bool Confirm(string message)
        {
            return false;
        }

        public void Warning(string message)
        {
        }

        public void Info(string message)
        {
        }

        public void ShowUserException(UserException ex)
        {
        }

        #endregion
    }
}
