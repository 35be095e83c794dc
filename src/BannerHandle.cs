/*
 * At start-up, shows or hides the AdMob banner through ConsoliAds according to isBanner, unless
 * the RemoveAds preference is set.
 */
using System;
using Pps;
using UnityEngine;
using UnityEngine.UI;

public class BannerHandle : MonoBehaviour
{
	public bool isBanner;
	// Use this for initialization
	void Start ()
	{
		// Only the exact, case-sensitive string "true" leaves the banner untouched.
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true"))
		{
			
		}
		else
		{
			if (isBanner)
			{
				ConsoliAds.Instance.showAdmobBanner ();
			}
			else
			{
				ConsoliAds.Instance.hideAdmobBanner ();
			}
		}
	}
	
}
