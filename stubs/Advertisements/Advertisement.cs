// Stands in for Unity Ads (UnityEngine.Advertisements): no ad service is reached. Ads are ready
// once initialized in test mode; a shown ad is printed and reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		public static void Initialize(string gameId, bool testMode) => ready = testMode;
		public static bool IsReady(string placementId = null) => ready;

		public static void Show(string placementId = null, ShowOptions options = null)
		{
			Console.WriteLine("Unity Ads " + (placementId ?? "video") + " shown");
			options?.resultCallback(ShowResult.Finished);
		}
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Failed, Skipped, Finished }
}
