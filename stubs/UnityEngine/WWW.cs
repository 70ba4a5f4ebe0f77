// Stand-in for the Unity engine's WWW: a real GET through .NET's HttpClient (which follows the
// standard proxy setting); a coroutine that yields it waits until it is done.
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
		public bool isDone => request.IsCompleted;
		public string error => !isDone ? null
			: request.IsFaulted || request.IsCanceled ? (request.Exception?.GetBaseException().Message ?? "canceled")
			: request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode) + " " + request.Result.ReasonPhrase;
		public string text => body ??= isDone && error == null ? request.Result.Content.ReadAsStringAsync().Result : "";

		object IEnumerator.Current => null;
		bool IEnumerator.MoveNext() => !isDone;
		void IEnumerator.Reset() { }
	}
}
