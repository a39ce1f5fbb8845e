using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// Stand-in for the game's web server (the addresses in MyGameConstants), on 127.0.0.1: it answers each
// address with the file of the same path under www/, beside this program, and 404 when there is none.
public class GameServer
{
	private TcpListener listener;
	private readonly string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");

	public int Port { get; private set; }

	public static GameServer Start(int port)
	{
		GameServer server = new GameServer();
		server.listener = new TcpListener(IPAddress.Loopback, port);
		server.listener.Start();
		server.Port = ((IPEndPoint)server.listener.LocalEndpoint).Port;
		new Thread(server.Serve) { IsBackground = true }.Start();
		return server;
	}

	public void Stop()
	{
		listener.Stop();
	}

	private void Serve()
	{
		try
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				ThreadPool.QueueUserWorkItem(_ => Answer(client));
			}
		}
		catch (SocketException)
		{
		}
	}

	// One GET or POST, in a proxy's form ("GET http://host/path") or a server's ("GET /path").
	private void Answer(TcpClient client)
	{
		try
		{
			using (client)
			{
				NetworkStream stream = client.GetStream();
				string[] request = ReadLine(stream).Split(' ');
				int length = 0;
				for (string header = ReadLine(stream); header != ""; header = ReadLine(stream))
				{
					if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15));
				}
				for (int i = 0; i < length; i++) stream.ReadByte();
				string path = Uri.UnescapeDataString(new Uri(new Uri("http://localhost"), request[1]).AbsolutePath);
				string file = Path.GetFullPath(root + path);
				bool found = file.StartsWith(root + "/") && File.Exists(file);
				byte[] body = found ? File.ReadAllBytes(file) : new byte[0];
				byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
					+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}
		catch (Exception)
		{
			// A bad request loses only its own connection.
		}
	}

	private static string ReadLine(Stream stream)
	{
		StringBuilder line = new StringBuilder();
		for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
		{
			if (b < 0) throw new IOException("Connection closed");
			if (b != '\r') line.Append((char)b);
		}
		return line.ToString();
	}

	static void Main(string[] args)
	{
		GameServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + server.Port + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
