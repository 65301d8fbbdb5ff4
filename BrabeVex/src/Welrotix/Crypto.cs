using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Welrotix.Lib
{
	/// <summary>
	/// Hashing helpers.
	/// </summary>
	public static class Crypto
	{
		/// <summary>
		/// Returns the MD5 of the content of the given file as a lower-case hex string.
		/// </summary>
		public static string GetMd5Hash(string fileName)
		{
			using (MD5 md5 = MD5.Create())
			using (FileStream stream = File.OpenRead(fileName))
			{
				byte[] hash = md5.ComputeHash(stream);
				var result = new StringBuilder(hash.Length * 2);
				foreach (byte b in hash)
					result.Append(b.ToString("x2"));
				return result.ToString();
			}
		}
	}
}
