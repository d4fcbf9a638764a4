// Stand-in for Unity's WWW: a real HTTP GET through HttpClient, which follows the http_proxy setting.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW {
		private static HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(5) };
		private Task<string> request;

		public WWW(string url) {
			request = client.GetStringAsync(url);
		}

		internal bool isDone { get { return request.IsCompleted; } }

		// The body, or "" when the request failed.
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
	}
}
