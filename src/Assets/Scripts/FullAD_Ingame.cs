/*
 * Wraps the ad calls for a banner and a full-screen ad, and asks for the first full-screen ad as
 * soon as the component wakes. ShowAds_Now shows an ad only when one is loaded and otherwise asks
 * for another, so a call made too early shows nothing but prepares the next.
 */
using UnityEngine;

public class FullAD_Ingame : MonoBehaviour {

    public static FullAD_Ingame instance;
    private string Banner_ADMOB_android = "YOUR_ADMOB_ANDROID_BANNER_AD_UNIT_ID";
    private string Full_ADMOB_android = "YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID";

    void Awake()
    {
        instance = this;

        Prime31.AdMobAndroid.requestInterstitial(Full_ADMOB_android);
    }

    public void BannerMake()
    {
        Prime31.AdMobAndroid.createBanner(Banner_ADMOB_android);
    }

    public void DesBanner()
    {
        Prime31.AdMobAndroid.destroyBanner();
    }

    public void ShowAds_Now() //풀광고 준비됐으면 보여주고 아니면 요청
    {
        if (Prime31.AdMobAndroid.isInterstitialAdReady())
        {
            Prime31.AdMobAndroid.displayInterstitial();
        }
        else
        {
            Prime31.AdMobAndroid.requestInterstitial(Full_ADMOB_android);
        }
    }
}
