// Stand-in for Unity Ads, with no ad network: an ad is ready unless ready is set false; Show records it.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static bool ready = true;
	public static int shown;

	public static bool IsReady () => ready;

	public static void Show () => MonoBehaviour.print ("Ad " + ++shown + " shown");
}
