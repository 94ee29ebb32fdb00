// Stand-in for UnityEngine.Networking (UnityWebRequest, DownloadHandler, UnityWebRequestAsyncOperation): real requests, made on a
// worker thread and seen as done by the frame loop. http(s) goes out only to loopback hosts (this machine); file:// URLs and plain
// paths are read from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }
		public string text { get { return m_Data == null ? "" : System.Text.Encoding.UTF8.GetString(m_Data); } }
		public void Dispose() { m_Data = null; }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(Func<bool> isDone) : base(isDone) { }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

		static readonly HttpClient s_Client = new HttpClient();
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		volatile bool m_Done;
		bool m_Sent;

		/// <summary>
		/// Unlike Unity's public constructors, this one is private, so a request here can only be
		/// made through Get.
		/// </summary>
		UnityWebRequest(string url) { this.url = url; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() }; }

		public string url { get; }
		public DownloadHandler downloadHandler { get; private set; }
		public bool isDone { get { return m_Done; } }
		public Result result { get; private set; } = Result.InProgress;
		public string error { get; private set; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its state cannot be changed");
			m_Sent = true;
			var op = new UnityWebRequestAsyncOperation(() => m_Done);
			Task.Run(Run);
			return op;
		}

		async Task Run()
		{
			try
			{
				byte[] body;
				if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				{
					if (!uri.IsLoopback) { Finish(Result.ConnectionError, "Cannot resolve destination host (the stand-in reaches loopback hosts only)", null); return; }
					using (var message = new HttpRequestMessage(HttpMethod.Get, uri))
					using (HttpResponseMessage response = await s_Client.SendAsync(message, m_Cancel.Token))
					{
						body = await response.Content.ReadAsByteArrayAsync(m_Cancel.Token);
						int code = (int)response.StatusCode;
						if (code >= 400) Finish(Result.ProtocolError, "HTTP/1.1 " + code + " " + response.ReasonPhrase, body);
						else Finish(Result.Success, null, body);
					}
					return;
				}
				string path = uri != null && uri.IsFile ? uri.LocalPath : url;
				body = await File.ReadAllBytesAsync(path, m_Cancel.Token);
				Finish(Result.Success, null, body);
			}
			catch (OperationCanceledException) { Finish(Result.ConnectionError, "Request aborted", null); }
			catch (HttpRequestException e) { Finish(Result.ConnectionError, "Cannot connect to destination host (" + e.Message + ")", null); }
			catch (IOException e) { Finish(Result.ConnectionError, "Cannot connect to destination host (" + e.Message + ")", null); }
			catch (UnauthorizedAccessException e) { Finish(Result.ConnectionError, "Cannot connect to destination host (" + e.Message + ")", null); }
		}

		void Finish(Result result, string error, byte[] body)
		{
			if (downloadHandler != null) downloadHandler.m_Data = body;
			this.result = result;
			this.error = error;
			m_Done = true;
		}

		public void Dispose()
		{
			m_Cancel.Cancel();
			downloadHandler?.Dispose();
		}
	}
}
