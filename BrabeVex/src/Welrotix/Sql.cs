using System.Text;

namespace Welrotix.Lib
{
	/// <summary>
	/// Helpers for building filter expressions.
	/// </summary>
	public static class Sql
	{
		/// <summary>
		/// Escapes text for use inside a quoted DataView LIKE pattern: quotes are doubled and
		/// the wildcard and bracket characters are put in brackets.
		/// </summary>
		public static string QuoteLike(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;

			var result = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				switch (c)
				{
					case '\'':
						result.Append("''");
						break;
					case '[':
					case ']':
					case '*':
					case '%':
						result.Append('[').Append(c).Append(']');
						break;
					default:
						result.Append(c);
						break;
				}
			}
			return result.ToString();
		}
	}
}
