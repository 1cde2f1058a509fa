// Stand-in of the game's world and game servers: the server list over HTTP, the world server and the game server on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace GameServer
{
	/// <summary>
	/// GameServer [--http 8400] [--world 8401] [--game 8402] [--data path/to/data]
	/// Serves the server list (the world servers, "host=port;" entries) over HTTP, answers the
	/// world-server list request on the world port and the client's requests on the game port.
	/// </summary>
	public static class Program
	{
		public const string Host = "127.0.0.1";

		public static int Main(string[] args)
		{
			int httpPort = 8400;
			int worldPort = 8401;
			int gamePort = 8402;
			string dataPath = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--http": httpPort = int.Parse(args[i + 1]); break;
					case "--world": worldPort = int.Parse(args[i + 1]); break;
					case "--game": gamePort = int.Parse(args[i + 1]); break;
					case "--data": dataPath = args[i + 1]; break;
					default:
						Console.Error.WriteLine("usage: GameServer [--http 8400] [--world 8401] [--game 8402] [--data path/to/data]");
						return 2;
				}
			}
			if (args.Length % 2 != 0)
			{
				Console.Error.WriteLine("usage: GameServer [--http 8400] [--world 8401] [--game 8402] [--data path/to/data]");
				return 2;
			}
			if (dataPath == null)
			{
				dataPath = FindDataFolder();
			}
			string mapFile = Path.Combine(dataPath, "text", "map.xml");
			if (!File.Exists(mapFile))
			{
				Console.Error.WriteLine("no map.xml at " + mapFile + " (give the data folder with --data)");
				return 1;
			}

			MessageCatalog catalog = new MessageCatalog();
			World world = new World(catalog, FirstMapId(mapFile), Host, gamePort, dataPath);

			TcpListener worldListener = new TcpListener(IPAddress.Loopback, worldPort);
			TcpListener gameListener = new TcpListener(IPAddress.Loopback, gamePort);
			worldListener.Start();
			gameListener.Start();
			HttpListener http = new HttpListener();
			http.Prefixes.Add("http://" + Host + ":" + httpPort + "/");
			http.Start();

			Console.WriteLine("GameServer: server list http://" + Host + ":" + httpPort + "/ (any path), world server " + Host + ":" + worldPort
				+ ", game server " + Host + ":" + gamePort + ", data " + dataPath + ", enter map " + world.MapId);

			StartThread("http", () => ServeList(http, Host + "=" + worldPort));
			StartThread("world accept", () => Accept(worldListener, (socket) => new Session(world, socket, false).Run()));
			StartThread("game accept", () => Accept(gameListener, (socket) => new Session(world, socket, true).Run()));
			// The lines typed into the standard input: events a real server starts (World.Typed); at its end the servers go on.
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					world.Typed(line);
				}
				catch (Exception e)
				{
					Console.WriteLine("[console] " + e.GetType().Name + ": " + e.Message);
				}
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>
		/// The repo's data folder: data/ beside Program.sln in the current directory or above it.
		/// </summary>
		private static string FindDataFolder()
		{
			DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory());
			while (dir != null)
			{
				if (File.Exists(Path.Combine(dir.FullName, "Program.sln")))
				{
					return Path.Combine(dir.FullName, "data");
				}
				dir = dir.Parent;
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "data");
		}

		/// <summary>
		/// The id of the first map in map.xml (the first element under the root, as the client's
		/// ToolHelper.LoadXMLMapData reads it).
		/// </summary>
		private static uint FirstMapId(string mapFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(mapFile);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null)
				{
					return uint.Parse(element.GetAttribute("id"));
				}
			}
			throw new InvalidDataException("no map in " + mapFile);
		}

		/// <summary>
		/// Answers every GET with the server list. ToolHelper.SplitServerConfig needs a ';' and
		/// takes every piece between them as an entry, the one after the last ';' too, so the list
		/// names the world server on both sides of it: no piece is left empty.
		/// </summary>
		private static void ServeList(HttpListener http, string worldServer)
		{
			byte[] body = Encoding.UTF8.GetBytes(worldServer + ";" + worldServer);
			while (true)
			{
				HttpListenerContext context = http.GetContext();
				if (Update.Serve(context))
				{
					continue;
				}
				Console.WriteLine("[http] " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + Encoding.UTF8.GetString(body));
				context.Response.ContentType = "text/plain";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		private static void Accept(TcpListener listener, Action<Socket> serve)
		{
			while (true)
			{
				Socket socket = listener.AcceptSocket();
				socket.NoDelay = true;
				StartThread("session", () => serve(socket));
			}
		}

		private static void StartThread(string name, ThreadStart run)
		{
			Thread thread = new Thread(run);
			thread.IsBackground = true;
			thread.Name = name;
			thread.Start();
		}
	}
}
