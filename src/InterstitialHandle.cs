using UnityEngine;

public class InterstitialHandle : MonoBehaviour {
    public int AdsSeqNo;
	// Use this for initialization
	void Start () {
       // Anything but exactly "true", including an unset key, still shows the ad.
       if(!PlayerPrefs.GetString("RemoveAds").Equals("true"))
       ConsoliAds.Instance.ShowAd(AdsSeqNo);  
	}
	
	// Update is called once per frame
	void Update () {
	  
	}
}
