// Stand-in for the Unity engine's WWW: a real GET through .NET's HttpClient (which follows the
// standard proxy setting); a coroutine that yields it goes on in the first frame after its answer
// is in, and that frame waits for the answer if it isn't in yet (up to the client's timeout).
using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<HttpResponseMessage> request;
		string body;

		public WWW(string url)
		{
			this.url = url.Contains("://") ? url : "http://" + url;
			request = client.GetAsync(this.url);
		}

		public string url { get; }
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
		public bool isDone => request.IsCompleted;
		public string error => !isDone ? null
			: request.IsFaulted || request.IsCanceled ? (request.Exception?.GetBaseException().Message ?? "canceled")
			: request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode) + " " + request.Result.ReasonPhrase;
		/// <summary>Blocks until the answer is in or the request has failed.</summary>
		internal bool Wait() { Task.WhenAny(request).Wait(); return true; }
		public string text => body ??= isDone && error == null ? request.Result.Content.ReadAsStringAsync().Result : "";

		object IEnumerator.Current => null;
		bool IEnumerator.MoveNext() => !isDone;
		void IEnumerator.Reset() { }
	}
}
