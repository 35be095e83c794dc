// Stand-in for the ConsoliAds SDK, the ad service (not rebuilt): it prints the ad it would show.
using UnityEngine;

public enum AdTriggerType
{
	OnEnable,
	OnClick
}

public enum AdCategory
{
	Interstitial,
	Banner
}

public enum AdType
{
	ShowBanner,
	HideBanner
}

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void showAdmobBanner() => Debug.Log("ad: banner shown");

	public void hideAdmobBanner() => Debug.Log("ad: banner hidden");

	public void ShowAd(int sceneIndex) => Debug.Log("ad: interstitial " + sceneIndex);
}
