// Stand-in for the Google Analytics plug-in: only the members the game's scripts call.
using UnityEngine;

namespace SA.Analytics.Google
{
	public static class Manager
	{
		/// <summary>
		/// Hits are only logged; none reach Google Analytics.
		/// </summary>
		public static AnalyticsClient Client { get; } = new AnalyticsClient();
		public static void SetTrackingId(string id) => Debug.Log("[Analytics] tracking id: " + id);
		public static void StartTracking() => Debug.Log("[Analytics] tracking started");
	}

	public class AnalyticsClient
	{
		public void SendScreenHit(string screen) => Debug.Log("[Analytics] screen hit: " + screen);

		public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) =>
			Debug.Log("[Analytics] event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
