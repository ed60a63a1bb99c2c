// Stand-in for the GameCenter server's checkVersion service, which answers the version check
// (httptest): it listens on 127.0.0.1 and answers every GET with the JSON body of a file
// (checkVersion.json beside it: the latest version and the download address).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameCenterServer
{
	// Starts listening; port 0 takes a free one. Answers the port.
	public static int Start(string bodyFile, int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Thread thread = new Thread(() =>
		{
			while (true)
			{
				try
				{
					Answer(listener.AcceptTcpClient(), bodyFile);
				}
				catch (IOException) { }
			}
		});
		thread.IsBackground = true;
		thread.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Answer(TcpClient client, string bodyFile)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream);
			string line = reader.ReadLine();
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			bool found = line != null && line.StartsWith("GET /GameCenter/checkVersion");
			byte[] body = found ? File.ReadAllBytes(bodyFile) : Encoding.UTF8.GetBytes("not found");
			byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
