// Stand-in of the game's hall-of-fame web server. The game reaches it as an HTTP proxy
// (http_proxy), so request lines come in absolute form; origin form is accepted too.
// GET /halloffame/?nick=..&text=..&date=..&score=..&hash=.. keeps a comment;
// GET /halloffame/messages.txt lists them, three lines each: nick, score, message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class HallOfFameServer
{
	private readonly TcpListener listener;
	private readonly string file;
	private readonly List<string> lines = new List<string>(); // three per entry

	public HallOfFameServer(int port, string file = null)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		this.file = file;
		if (file != null && File.Exists(file))
			lines.AddRange(File.ReadAllLines(file));
		lines.RemoveRange(lines.Count - lines.Count % 3, lines.Count % 3);
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public int Count { get { lock (lines) return lines.Count / 3; } }

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); }
			catch (Exception) { return; } // stopped
			ThreadPool.QueueUserWorkItem(_ => Handle(client));
		}
	}

	private void Handle(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] parts = (reader.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine())) { } // headers
				string target = parts.Length > 1 ? parts[1] : "/";
				if (target.StartsWith("http://") || target.StartsWith("https://"))
				{
					int slash = target.IndexOf('/', target.IndexOf("//") + 2);
					target = slash < 0 ? "/" : target.Substring(slash);
				}
				int q = target.IndexOf('?');
				string path = q < 0 ? target : target.Substring(0, q);
				string body = null;
				if (parts[0] == "GET" && (path == "/halloffame/" || path == "/halloffame"))
					body = Keep(q < 0 ? "" : target.Substring(q + 1));
				else if (parts[0] == "GET" && path == "/halloffame/messages.txt")
					lock (lines) body = string.Join("\n", lines);
				byte[] data = Encoding.UTF8.GetBytes(body ?? "not found\n");
				string head = (body != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
					"\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + data.Length +
					"\r\nConnection: close\r\n\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head);
				stream.Write(headBytes, 0, headBytes.Length);
				stream.Write(data, 0, data.Length);
			}
			catch (IOException) { }
		}
	}

	private string Keep(string query)
	{
		Dictionary<string, string> args = new Dictionary<string, string>();
		foreach (string pair in query.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0) // a line break inside a value would shift the three-line blocks
				args[pair.Substring(0, eq)] = WebUtility.UrlDecode(pair.Substring(eq + 1)).Replace('\r', ' ').Replace('\n', ' ');
		}
		string[] entry = new string[3];
		string[] keys = { "nick", "score", "text" };
		for (int i = 0; i < 3; i++)
			if (!args.TryGetValue(keys[i], out entry[i])) entry[i] = "";
		lock (lines)
		{
			lines.AddRange(entry);
			if (file != null)
				File.AppendAllLines(file, entry);
		}
		return "OK\n";
	}
}

public static class Program
{
	// Usage: HallOfFame <port, 0 = any free> [file to keep the comments in]
	public static int Main(string[] args)
	{
		HallOfFameServer server = new HallOfFameServer(args.Length > 0 ? int.Parse(args[0]) : 0,
			args.Length > 1 ? args[1] : null);
		server.Start();
		Console.WriteLine("hall of fame listening on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite); // runs until it is killed
		return 0;
	}
}
