// Stand-in for UnityEngine's WWW: a real HTTP GET in the background. The setting WWW_BASE_URL (an
// environment variable), when set, takes the place of every URL's scheme and host.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task request;
		private byte[] bytes;
		private string failure;

		public WWW(string url)
		{
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(baseUrl)) url = baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
			request = Task.Run(() => Fetch(url));
		}

		private async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					bytes = await response.Content.ReadAsByteArrayAsync();
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone && bytes != null ? Encoding.UTF8.GetString(bytes) : string.Empty; } }
		public Texture texture { get { return new Texture { bytes = bytes }; } }
	}
}
