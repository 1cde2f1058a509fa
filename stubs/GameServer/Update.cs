// Stand-in of the game's resource CDN: the files of update/ (copied beside the stand-in) served over its HTTP port under
// /ftp/, as the client's resource download (MiracleDownManager) asks for them: <platform>/version.txt, the version's
// resource list <platform>/<major>/<minor>/<patch>/bundledata.a and each resource under its own version's folder.
using System;
using System.IO;
using System.Net;

namespace GameServer
{
	public static class Update
	{
		private const string Prefix = "/ftp/";

		private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "update");

		/// <summary>
		/// Answers a request under /ftp/ with the file there (404 when there is none); false for other paths.
		/// </summary>
		public static bool Serve(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			if (!path.StartsWith(Prefix, StringComparison.Ordinal))
			{
				return false;
			}
			string file = Path.GetFullPath(Path.Combine(Root, Uri.UnescapeDataString(path.Substring(Prefix.Length))));
			bool found = file.StartsWith(Root + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : new byte[0];
			Console.WriteLine("[http] " + context.Request.HttpMethod + " " + path + " -> " + (found ? body.Length + " bytes" : "404"));
			context.Response.StatusCode = found ? 200 : 404;
			context.Response.ContentType = "application/octet-stream";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
			return true;
		}
	}
}
