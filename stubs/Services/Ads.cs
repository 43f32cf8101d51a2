// Stand-ins for the ad services (Unity Ads, Vungle, AdColony) and the banner and interstitial
// calls: they record what they were asked. No network; no ad is ever ready here, so no video
// ends unless a test calls a service's callback.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static readonly List<string> shown = new List<string>();

		public static bool isReady(string zoneId) { return false; }
		public static void Show(string zoneId, ShowOptions options) { shown.Add(zoneId); }
	}
}

public class AdFinishedEventArgs
{
	public bool IsCompletedView;
}

public static class Vungle
{
	public static System.Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static int adsPlayed;

	public static bool isAdvertAvailable() { return false; }
	public static void playAd(bool incentivized, string user) { adsPlayed++; }
}

// AdColony's rewarded-video (V4VC) answer: success once a video is watched to its end.
public static class AdColony
{
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public static V4VCResultDelegate OnV4VCResult;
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
