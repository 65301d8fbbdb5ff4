using System;
using System.IO;
using System.Net.Sockets;

namespace Welrotix.Lib40
{
	/// <summary>
	/// Direct talk with an SMTP server.
	/// </summary>
	public static class SmtpDirect
	{
		/// <summary>
		/// Connects to the server, reads its greeting and says QUIT. Returns true when the
		/// greeting is a 220 reply; otherwise message holds the reply or the error text.
		/// </summary>
		public static bool Test(string server, int port, out string message)
		{
			try
			{
				using (TcpClient client = new TcpClient())
				{
					client.ReceiveTimeout = 10000;
					client.SendTimeout = 10000;
					client.Connect(server, port);
					using (NetworkStream stream = client.GetStream())
					using (StreamReader reader = new StreamReader(stream))
					using (StreamWriter writer = new StreamWriter(stream))
					{
						string greeting = reader.ReadLine();
						message = greeting ?? "Le serveur a fermé la connexion sans réponse.";
						if (greeting == null || !greeting.StartsWith("220"))
						{
							return false;
						}
						writer.Write("QUIT\r\n");
						writer.Flush();
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				message = ex.Message;
				return false;
			}
		}
	}
}
