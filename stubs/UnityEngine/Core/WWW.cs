// Stand-in for UnityEngine.WWW and WWWForm: http(s) over HttpClient in the background; file:// URLs and plain paths read
// files; a path that is a bundle folder gives www.assetBundle. isDone turns true when done; bytes/text wait for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

		readonly Task task;
		byte[] _bytes = new byte[0];
		string _error;
		string bundlePath;      // a bundle folder (or a bundle the manifest lists): opened when asked for
		AssetBundle _assetBundle;
		Dictionary<string, string> _responseHeaders = new Dictionary<string, string>();

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
				task = Task.Run(() => Fetch(url, postData, headers));
			else
			{
				ReadLocal(url);
				task = Task.CompletedTask;
			}
		}

		void ReadLocal(string url)
		{
			string path = AssetBundle.LocalPath(url ?? "");
			try
			{
				if (File.Exists(path))
				{
					_bytes = File.ReadAllBytes(path);
					return;
				}
				if (AssetBundle.Exists(path)) bundlePath = path;
				else _error = "Couldn't open file " + path;
			}
			catch (Exception e)
			{
				_error = e.Message;
			}
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
				{
					if (postData != null)
					{
						req.Content = new ByteArrayContent(postData);
						req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					}
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
							{
								req.Content.Headers.Remove(h.Key);
								req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
							}
					using (HttpResponseMessage resp = await http.SendAsync(req).ConfigureAwait(false))
					{
						Dictionary<string, string> rh = new Dictionary<string, string>();
						rh["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
						foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) rh[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						_responseHeaders = rh;
						_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						if (!resp.IsSuccessStatusCode) _error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				_error = e is TaskCanceledException ? "Request timeout" : e.Message;
			}
		}

		void Wait() { if (!task.IsCompleted) task.Wait(); }

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Progress jumps from 0 to 1 when the task completes, unlike Unity, which reports
		/// fractional progress while a download runs.
		/// </summary>
		public float progress { get { return task.IsCompleted ? 1f : 0f; } }
		public float uploadProgress { get { return task.IsCompleted ? 1f : 0f; } }
		public int bytesDownloaded { get { return task.IsCompleted ? _bytes.Length : 0; } }
		public override bool keepWaiting { get { return !task.IsCompleted; } }
		public string error { get { Wait(); return _error; } }
		public byte[] bytes { get { Wait(); return _bytes; } }
		public string text
		{
			get
			{
				Wait();
				string s = Encoding.UTF8.GetString(_bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public Dictionary<string, string> responseHeaders { get { Wait(); return _responseHeaders; } }
		public AssetBundle assetBundle
		{
			get
			{
				Wait();
				if (_assetBundle == null && bundlePath != null) _assetBundle = AssetBundle.Open(bundlePath);
				return _assetBundle;
			}
		}

		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
		/// <summary>
		/// The encoding argument is ignored and UTF-8 is always used, unlike Unity, which escapes
		/// with the given encoding.
		/// </summary>
		public static string EscapeURL(string s, Encoding e) { return EscapeURL(s); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace('+', ' ')); }
		public static string UnEscapeURL(string s, Encoding e) { return UnEscapeURL(s); }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
