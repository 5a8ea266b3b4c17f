// Stands in for the Unity engine (not the engine): WWW — a real HTTP request (GET, or POST with the
// given bytes and headers) to the URL given; file:// URLs read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task task;
		byte[] body = new byte[0];
		string failure;
		public string url;
		public Dictionary<string, string> responseHeaders = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			task = url.StartsWith("file://") ? Task.Run(() => ReadFile(url.Substring(7))) : Send(postData, headers);
		}

		void ReadFile(string path)
		{
			try { body = File.ReadAllBytes(path); }
			catch (Exception e) { failure = "Couldn't open file " + path + ": " + e.Message; }
		}

		async Task Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) request.Content = new ByteArrayContent(postData);
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers)
						if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
							request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
				{
					// Only the response's own headers are copied, not content headers such as
					// Content-Type, which Unity's responseHeaders also lists.
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e is OperationCanceledException ? "aborted" : e.Message; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Progress here is 0 until completion and then 1, unlike Unity, whose progress reports the
		/// fraction downloaded so far.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? failure : null; } }
		public byte[] bytes { get { return isDone ? body : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public void Dispose() { cancel.Cancel(); }
	}
}
