// Stand-in for Unity Ads, with no ad network: an ad is ready unless ready is set false; Show finishes a ready one.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static bool ready = true;

	public static bool IsReady () => ready;

	public static void Show (ShowOptions options) => options.resultCallback (ready ? ShowResult.Finished : ShowResult.Failed);
}

public class ShowOptions
{
	public System.Action<ShowResult> resultCallback;
}

public enum ShowResult { Failed, Finished }
