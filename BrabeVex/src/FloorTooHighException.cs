/*
 * Exception subclass that only passes its message on to Exception.
 */
#region

using System;

#endregion

namespace BrabeVex
{
	public class FloorTooHighException: Exception
	{
		public FloorTooHighException(string message): base(message)
		{
		}
	}
}
