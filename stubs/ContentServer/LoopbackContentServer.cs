// Stand-in for the game's web hosts (content server, server list, spreadsheet host): serves one folder on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace StandIn.ContentServer
{
	/// <summary>
	/// Serves Root on http://127.0.0.1:&lt;free port&gt;/ :
	/// - "cfs/tag/&lt;tag&gt;" gives the hash of one bucket index listing every file under Root/cfs/&lt;tag&gt;,
	///   "cfs/bucket/&lt;hash&gt;" that index (hash, name, size, name, hash, size, attribute 0; tab-separated lines),
	///   "cfs/file/&lt;hash&gt;" the file with that MD5. Point GameSetting.CfsUrl at CfsUrl. A tag of a server that
	///   Root/host_list_drs3.txt offers ("drs3-" and its tag before the shipped tag) is served the shipped tag.
	/// - "spreadsheets/d/&lt;key&gt;/export?format=csv[&amp;gid=&lt;gid&gt;]" gives Root/sheets/&lt;key&gt;.csv or
	///   Root/sheets/&lt;key&gt;.&lt;gid&gt;.csv. Point DataDownloader.url at SheetUrl.
	/// - any other path gives the file under Root, such as the server list (GameSetting.HostListUrl).
	/// </summary>
	public sealed class LoopbackContentServer : IDisposable
	{
		readonly HttpListener listener_ = new HttpListener();
		public readonly string Root;
		public readonly string BaseUrl;

		public LoopbackContentServer(string root)
		{
			Root = Path.GetFullPath(root);
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			listener_.Prefixes.Add(BaseUrl);
			listener_.Start();
			Task.Run(Serve);
		}

		public string CfsUrl { get { return BaseUrl + "cfs/"; } }
		public string SheetUrl { get { return BaseUrl + "spreadsheets/d/{0}/export?format=csv"; } }

		async Task Serve()
		{
			while (listener_.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener_.GetContextAsync(); }
				catch (Exception) { return; }
				byte[] body = null;
				try { body = Answer(ctx.Request.Url.AbsolutePath.TrimStart('/'), ctx.Request.QueryString["gid"]); }
				catch (Exception e) { Console.Error.WriteLine("content server: " + e.Message); }
				ctx.Response.StatusCode = body == null ? 404 : 200;
				if (body != null) ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		byte[] Answer(string path, string gid)
		{
			path = Uri.UnescapeDataString(path);
			if (path.StartsWith("cfs/tag/drs3-")) path = "cfs/tag/" + ShippedTag(path.Substring("cfs/tag/".Length));
			if (path.StartsWith("cfs/"))
			{
				string dir = Path.Combine(Root, "cfs");
				foreach (string tag in Directory.Exists(dir) ? Directory.GetDirectories(dir).Select(Path.GetFileName) : new string[0])
				{
					var files = CfsFiles(tag);
					string index = string.Concat(files.Select(f => f.Value + "\t" + f.Key + "\t" + new FileInfo(Local(tag, f.Key)).Length + "\t" + f.Key + "\t" + f.Value + "\t" + new FileInfo(Local(tag, f.Key)).Length + "\t0\n"));
					string indexHash = Md5(Encoding.UTF8.GetBytes(index));
					if (path == "cfs/tag/" + tag) return Encoding.UTF8.GetBytes(indexHash + "\n");
					if (path == "cfs/bucket/" + indexHash) return Encoding.UTF8.GetBytes(index);
					var hit = files.FirstOrDefault(f => "cfs/file/" + f.Value == path);
					if (hit.Key != null) return File.ReadAllBytes(Local(tag, hit.Key));
				}
				return null;
			}
			var m = Regex.Match(path, @"^spreadsheets/d/([^/]+)/export$");
			if (m.Success) path = "sheets/" + m.Groups[1].Value + (string.IsNullOrEmpty(gid) ? "" : "." + gid) + ".csv";
			string full = Path.GetFullPath(Path.Combine(Root, path));
			return full.StartsWith(Root) && File.Exists(full) ? File.ReadAllBytes(full) : null;
		}

		/// <summary>"drs3-&lt;listed tag&gt;-dra-windows" to "-dra-windows": each server of the list has the shipped content.</summary>
		string ShippedTag(string tag)
		{
			string list = Path.Combine(Root, "host_list_drs3.txt");
			foreach (var nn in File.Exists(list) ? File.ReadAllLines(list).Select(s => s.Split(',')) : new string[0][])
				if (nn.Length > 1 && nn[1].Trim() != "" && tag.StartsWith("drs3-" + nn[1].Trim() + "-")) return tag.Substring(("drs3-" + nn[1].Trim()).Length);
			return tag;
		}

		string Local(string tag, string name) { return Path.Combine(Root, "cfs", tag, name); }

		/// <summary>Name (relative to Root/cfs/tag, '/'-separated) to the MD5 of its bytes.</summary>
		SortedDictionary<string, string> CfsFiles(string tag)
		{
			var ret = new SortedDictionary<string, string>(StringComparer.Ordinal);
			string dir = Path.Combine(Root, "cfs", tag);
			foreach (var f in Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories))
				ret[Path.GetRelativePath(dir, f).Replace('\\', '/')] = Md5(File.ReadAllBytes(f));
			return ret;
		}

		static string Md5(byte[] data) { return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant(); }

		public void Dispose() { listener_.Close(); }
	}
}
