/*
 * Keeps one rewarded video ad loaded through the AdMob Android plugin, reachable through the
 * static instance. Awake requests an ad if none is ready. Show_Video_Ads plays a ready ad, or
 * otherwise requests one so that a later call can play it.
 */
using UnityEngine;

public class Admob_Video : MonoBehaviour {

    public static Admob_Video instance;
    private string Video_ADMOB_android = "YOUR_ADMOB_ANDROID_REWARDED_AD_UNIT_ID";
    private string Video_ADMOB_ios = "YOUR_ADMOB_IOS_REWARDED_AD_UNIT_ID";

    // Use this for initialization
    void Awake ()
    {
        instance = this;

        Request_Video_Ads();
    }
	
	void Start () {
		
	}
    
    public void Request_Video_Ads()
    {
        if (!Prime31.AdMobAndroid.isRewardBasedAdReady())
            Prime31.AdMobAndroid.requestRewardBasedAd(Video_ADMOB_android);
    }

    public void Show_Video_Ads()
    {
        if (Prime31.AdMobAndroid.isRewardBasedAdReady())
        {
            Prime31.AdMobAndroid.showRewardBasedAd();
        }
        else
        {
            Prime31.AdMobAndroid.requestRewardBasedAd(Video_ADMOB_android);
        }
    }
}
