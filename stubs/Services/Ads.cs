// Stand-ins for the ad services (Unity Ads, Vungle, AdColony) and the banner and interstitial
// calls: they record what they were asked. No network; no ad is ever ready here.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		public static readonly List<string> shown = new List<string>();

		public static bool isReady(string zoneId) { return false; }
		public static void Show(string zoneId, ShowOptions options) { shown.Add(zoneId); }
	}
}

public static class Vungle
{
	public static int adsPlayed;

	public static bool isAdvertAvailable() { return false; }
	public static void playAd(bool incentivized, string user) { adsPlayed++; }
}

public class AdcolonyMgr : MonoBehaviour
{
	public static AdcolonyMgr instance;
	public List<string> videoZonesAsked = new List<string>();

	void Awake() { instance = this; }

	public void PlayV4VCAd(string zoneId, bool showPrePopup, bool showPostPopup) { videoZonesAsked.Add(zoneId); }
}

public class SocialMgr : MonoBehaviour
{
	public static SocialMgr instance;
	public bool bannerShown;
	public int interstitialsAsked;

	void Awake() { instance = this; }

	public void showBannerAds(bool show) { bannerShown = show; }
	public void showInterAds() { interstitialsAsked++; }
}
