/*
 * URL-encodes a file name and also escapes '*', which HttpUtility.UrlEncode leaves as is.
 */
#region

using System.Web;

#endregion

namespace BrabeVex
{
	public static class EncodeFileName
	{
		public static string Encode(string fileName)
		{
			return HttpUtility.UrlEncode(fileName).Replace("*", "%2A");
		}
	}
}
