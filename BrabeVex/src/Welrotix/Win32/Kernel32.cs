using System;
using System.Runtime.InteropServices;

namespace Welrotix.Lib.Win32 {
	[Flags]
	public enum MoveFileExFlags {
		ReplaceExisting = 0x1,
		CopyAllowed = 0x2,
		DelayUntilReboot = 0x4,
		WriteThrough = 0x8
	}

	public static class Kernel32 {
		/// <summary>
		/// Moves a file; with DelayUntilReboot and a null new name the file is deleted at the next reboot.
		/// On a system without kernel32 nothing is done and false is returned.
		/// </summary>
		public static bool MoveFileEx(String existingFileName, String newFileName, MoveFileExFlags flags) {
			try {
				return NativeMoveFileEx(existingFileName, newFileName, flags);
			}
			catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) {
				return false;
			}
		}

		[DllImport("kernel32.dll", EntryPoint = "MoveFileEx", CharSet = CharSet.Unicode, SetLastError = true)]
		static extern bool NativeMoveFileEx(String existingFileName, String newFileName, MoveFileExFlags flags);
	}
}
