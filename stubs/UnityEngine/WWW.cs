// Stand-in for Unity's WWW and AssetBundle: WWW does real HTTP through HttpClient; an asset bundle is a zip of the
// asset files, loaded by asset name. LoadFromCacheOrDownload keeps a downloaded bundle per URL and version.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		byte[] body = new byte[0];
		string errorText;
		string cacheFile;
		public readonly string url;
		public readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>();

		public WWW(string url) : this(url, (HttpContent)null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields))
		{
		}

		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Fetch(content);
		}

		WWW(string url, string cacheFile)
		{
			this.url = url;
			this.cacheFile = cacheFile;
			if (File.Exists(cacheFile))
			{
				body = File.ReadAllBytes(cacheFile);
				task = Task.CompletedTask;
			}
			else task = Fetch(null);
		}

		async Task Fetch(HttpContent content)
		{
			try
			{
				using HttpResponseMessage response = null == content ? await client.GetAsync(url) : await client.PostAsync(url, content);
				body = await response.Content.ReadAsByteArrayAsync();
				responseHeaders["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
				// Only the content headers are copied, so headers on the response itself are
				// missing; Unity's responseHeaders holds every header.
				foreach (var header in response.Content.Headers)
					responseHeaders[header.Key.ToUpperInvariant()] = string.Join(",", header.Value);
				if (false == response.IsSuccessStatusCode) errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
				else if (null != cacheFile)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
					File.WriteAllBytes(cacheFile, body);
				}
			}
			catch (Exception e)
			{
				errorText = e.Message;
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string key = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url)));
			return new WWW(url, Path.Combine(Application.persistentDataPath, "Cache", key + "_" + version));
		}

		public bool isDone
		{
			get { return task.IsCompleted; }
		}

		public string error
		{
			get { return errorText; }
		}

		public byte[] bytes
		{
			get { return body; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(body); }
		}

		public AssetBundle assetBundle
		{
			get { return null == errorText && body.Length > 0 ? new AssetBundle(body) : null; }
		}

		/// <summary>
		/// Does nothing, where Unity's Dispose aborts a download that is still running.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>Host side: waits for the answer (tests that call the web server without frames).</summary>
		public void Wait()
		{
			task.Wait();
		}
	}

	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();

		internal AssetBundle(byte[] zip)
		{
			using ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read);
			foreach (ZipArchiveEntry entry in archive.Entries)
			{
				using MemoryStream data = new MemoryStream();
				using (Stream s = entry.Open()) s.CopyTo(data);
				assets[Path.GetFileNameWithoutExtension(entry.Name)] = data.ToArray();
			}
		}

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			return new AssetBundle(binary);
		}

		public Object Load(string name, Type type)
		{
			if (false == assets.TryGetValue(name, out byte[] data)) return null;
			// Only TextAsset loads; every other type gives null, while a Unity bundle loads any
			// asset type.
			if (type == typeof(TextAsset)) return new TextAsset { name = name, bytes = data };
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			assets.Clear();
		}
	}
}
