// Stand-in for the Unity engine's WWW (real HTTP through HttpClient, and file reads), WWWForm and AssetBundle,
// and for the Android Java bridge behind the billing SDK, which is not rebuilt: calls are accepted and no payment
// ever completes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly MultipartFormDataContent content = new MultipartFormDataContent();
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal bool hasBinary;

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
			content.Add(new StringContent(value), fieldName);
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			hasBinary = true;
			var part = new ByteArrayContent(contents);
			part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
			content.Add(part, fieldName, fileName);
		}

		/// <summary>
		/// Holds only the text fields, URL-encoded, even after AddBinaryData, unlike Unity, which
		/// returns the multipart body when the form has files.
		/// </summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.ConvertAll(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		/// <summary>How long a coroutine that yields a request waits for it, in real seconds.</summary>
		public static int WaitMilliseconds = 10000;

		readonly Task task;
		byte[] body;
		string errorField;
		AssetBundle bundle;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			if (url.StartsWith("file://") || url.StartsWith("jar:"))
			{
				ReadFile(url);
				task = Task.CompletedTask;
				return;
			}
			task = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage response;
					if (form == null) response = await client.GetAsync(url);
					else if (form.hasBinary) response = await client.PostAsync(url, form.content);
					else response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					body = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) errorField = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					errorField = e.InnerException != null ? e.InnerException.Message : e.Message;
					body = new byte[0];
				}
			});
		}

		/// <summary>
		/// The post data is dropped and a GET is sent, unlike Unity, which posts these bytes to the
		/// URL.
		/// </summary>
		public WWW(string url, byte[] postData) : this(url, (WWWForm)null) { }

		void ReadFile(string fileUrl)
		{
			string path = fileUrl.StartsWith("jar:") ? fileUrl.Substring(4) : fileUrl;
			path = path.Substring("file://".Length).Replace("!/", "/");
			while (path.StartsWith("//")) path = path.Substring(1);
			if (File.Exists(path)) body = File.ReadAllBytes(path);
			else
			{
				body = new byte[0];
				errorField = "Couldn't open file " + path;
			}
		}

		/// <summary>
		/// The version and the cache are ignored and every call downloads anew, unlike Unity, which
		/// reuses a cached bundle of the same version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public bool isDone { get { return task.IsCompleted; } }

		/// <summary>Blocks until the request ends or the wait runs out; used when a coroutine yields the request.</summary>
		internal bool WaitDone()
		{
			if (!task.IsCompleted) task.Wait(WaitMilliseconds);
			if (!task.IsCompleted && errorField == null) errorField = "timed out";
			return true;
		}

		/// <summary>
		/// Only ever 0 or 1, unlike Unity, which reports partial progress while a download runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public int bytesDownloaded { get { return isDone && body != null ? body.Length : 0; } }
		public int size { get { return bytesDownloaded; } }

		public string error { get { return isDone || errorField != null ? errorField : null; } }

		public byte[] bytes { get { return isDone ? body ?? new byte[0] : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// A blank 2x2 texture on each read; the downloaded image is never decoded, as it would be
		/// in Unity.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2); } }

		public AudioClip GetAudioClip(bool threeD) { return new AudioClip { name = Path.GetFileNameWithoutExtension(url), length = 1f }; }

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && isDone && errorField == null) bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(url) };
				return bundle;
			}
		}

		public void Dispose() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}

	/// <summary>A bundle whose assets are the Resources of the same name; the game ships its content as Resources here.</summary>
	public class AssetBundle : Object
	{
		public Object mainAsset { get { return Resources.Load(name); } }
		public Object Load(string assetName) { return Resources.Load(assetName); }
		public Object Load(string assetName, Type type) { return Resources.Load(assetName, type); }
		public Object[] LoadAll() { Object main = mainAsset; return main == null ? new Object[0] : new[] { main }; }
		public bool Contains(string assetName) { return Resources.Load(assetName) != null; }
		public void Unload(bool unloadAllLoadedObjects) { }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			// The bytes are ignored; the bundle, named "memory", only looks up Resources by the
			// names asked for.
			return new AssetBundleCreateRequest { isDone = true, assetBundle = new AssetBundle { name = "memory" } };
		}
	}

	/// <summary>The Java side (the billing SDK and the Unity player activity) is not rebuilt: every call is accepted and does nothing.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
			return default(T);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
