// Stand-in for the engine's WWW: fetches a file:// or http:// address when made, so it is done by
// the next frame; error holds why a fetch failed.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private byte[] m_bytes;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					m_bytes = File.ReadAllBytes(uri.LocalPath);
				else if (uri.Scheme == "http")
					m_bytes = s_client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
				else
					error = "Unsupported URL";
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		/// <summary>The downloaded picture, named after its file; nothing here decodes m_bytes.</summary>
		public Texture2D texture
		{
			get { return new Texture2D { name = Path.GetFileNameWithoutExtension(new Uri(url).LocalPath) }; }
		}
	}
}
