using System;
using System.Windows.Forms;

namespace Welrotix.Lib
{
	/// <summary>
	/// Shows the wait cursor until disposed, then puts the previous cursor back.
	/// </summary>
	public sealed class WaitCursor : IDisposable
	{
		private readonly Cursor previousCursor;

		public WaitCursor()
		{
			previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			Cursor.Current = previousCursor;
		}
	}
}
