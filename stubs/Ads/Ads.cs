// Stand-in for the two ad plug-ins (AdMob's AdmobVNTIS and Heyzap): no network and no ads; each
// keeps what was asked of it so a run can see it. Not the plug-ins themselves.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public bool bannerShown;
	public float marginX, marginY;
	public Rules[] rules = new Rules[0];

	public void showBanner () { bannerShown = true; }

	public void hideBanner () { bannerShown = false; }

	public void setMargins (float x, float y)
	{
		marginX = x;
		marginY = y;
	}

	public void setRules (Rules[] rules, int count)
	{
		this.rules = rules.Take(count).ToArray();
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public int shown;

	public void showInterstitial () { shown++; }
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;

	public static string publisherId;

	public static void start (string publisherId, int flags)
	{
		HeyzapAds.publisherId = publisherId;
	}
}

public static class HZInterstitialAd
{
	public static int shown;

	public static void show (string tag) { shown++; }
}
