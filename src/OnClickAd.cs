/*
 * Shows an interstitial ad or shows or hides the banner, either when the object is enabled or
 * through the private OnClick, as the inspector fields choose. Both paths skip showing an ad while
 * PlayerPrefs holds "RemoveAds" as "true", the value IAPHandler writes. OnPointerClick has an
 * empty body.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickAd : MonoBehaviour, IPointerClickHandler
{
    public AdTriggerType adTriggerType;

    public AdType adType;

    public AdCategory adCategory = AdCategory.Interstitial;

    private void OnEnable()
    {
        if (adTriggerType != AdTriggerType.OnEnable)
        {
            return;
        }
        // Any category other than Interstitial is handled as a banner.
        if (adCategory == AdCategory.Interstitial)
        {
            ShowAd();
        }
        else
        {
            UpdateBanner();
        }
    }

    private void OnClick()
    {
        if (adTriggerType != AdTriggerType.OnClick)
        {
            return;
        }
        if (adCategory == AdCategory.Interstitial)
        {
            ShowAd();
        }
        else
        {
            UpdateBanner();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    private void UpdateBanner()
    {
        // Any adType other than ShowBanner hides the banner.
        if (adType == AdType.ShowBanner)
        {
            // The banner is shown only when the stored "RemoveAds" string is not "true"; hiding below
            // ignores that key.
            if (!PlayerPrefs.GetString("RemoveAds").Equals("true"))
            {
                ConsoliAds.Instance.showAdmobBanner();
            }
            Debug.Log("Show Banner Ad");
        }
        else
        {
            ConsoliAds.Instance.hideAdmobBanner();
            Debug.Log("Hide Banner Ad");
        }
    }

    private void ShowAd()
    {
        if (!PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            // adType is passed to the ad library as its integer value; the log line below is
            // written whether or not an ad was requested.
            ConsoliAds.Instance.ShowAd((int)adType);
        }
        Debug.Log("Show Ad : " + adType);
    }
}
