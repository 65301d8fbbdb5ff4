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
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool MoveFileEx(String existingFileName, String newFileName, MoveFileExFlags flags);
	}
}
