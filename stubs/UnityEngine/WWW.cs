using System;
using System.IO;
using System.Net;
using System.Text;

// Stand-in for the engine's WWW: GET, or POST with a form, over real HTTP (the http_proxy setting is
// honoured), or a local file (a file:// URL or a plain path). It is done when made, and holds no
// connection after, so Dispose has nothing to release.
namespace UnityEngine
{
	public class WWW
	{
		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
				else if (!url.Contains("://")) bytes = File.ReadAllBytes(url);
				else using (WebClient client = new WebClient())
				{
					bytes = form == null ? client.DownloadData(url) : client.UploadValues(url, form.fields);
				}
			}
			catch (Exception e)
			{
				error = e.Message;
				bytes = new byte[0];
			}
		}

		public bool isDone { get { return true; } }

		public string error { get; private set; }

		public byte[] bytes { get; private set; }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture { get { return Texture2D.FromPNG(bytes); } }

		public void Dispose()
		{
		}
	}
}
