// Stand-in for the ads service (not the real service): no ad network is here. An ad fails
// unless a test's own call set another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static string gameId;
		public static ShowResult testResult = ShowResult.Failed;

		public static bool isSupported => true;
		public static void Initialize(string appId, bool testMode) => gameId = appId;
		public static bool IsReady() => true;
		public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(testResult);
	}
}
