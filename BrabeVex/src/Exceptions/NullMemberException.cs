using System;

namespace BrabeVex.Exceptions
{
	/// <summary>
	/// Thrown when a member that must be set is null or empty.
	/// </summary>
	public class NullMemberException : Exception
	{
		public NullMemberException(string memberName)
			: base(string.Format("Le membre {0} n'est pas renseigné.", memberName))
		{
		}
	}
}
