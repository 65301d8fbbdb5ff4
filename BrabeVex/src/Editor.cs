/*
 * Runs a command given by its type while the wait cursor is shown. A UserException is reported to
 * the user, and the earlier cursor state comes back whatever happens.
 */
using System;
using Welrotix.Lib;
using BrabeVex.Properties;
using System.Windows.Forms;
using BrabeVex.Exceptions;
using BrabeVex.Commands;

namespace BrabeVex
{
	internal static class Editor
	{
		/// <summary>
		/// commandClass needs a parameterless constructor and must implement ICommand. Otherwise
		/// CreateInstance or the cast throws, and those exceptions are not caught here.
		/// </summary>
		internal static void ExecuteCommand(Type commandClass) {
			bool currentCursorState = Application.MainWindow.UseWaitCursor;
			Application.MainWindow.UseWaitCursor = true;
			// Pumping messages lets the wait cursor paint before the command ties up the UI
			// thread.
			System.Windows.Forms.Application.DoEvents();
			try {
				ICommand command = (ICommand)Activator.CreateInstance(commandClass);
				command.Execute();
			}
			catch (UserException ex) {
				Messages.Error(ex);
			}
			finally {
				Application.MainWindow.UseWaitCursor = currentCursorState;
				// Setting the position to itself makes the cursor shape refresh without waiting
				// for the mouse to move.
				Cursor.Position = Cursor.Position;
			}
		}

	}
}
