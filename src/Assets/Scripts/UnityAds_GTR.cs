/*
 * Routes rewarded-video requests to two ad services and passes each finished view to the matching
 * Shop_Script reward method. AdMob views share one watched event, so the Gem_10 flag set just
 * before showing tells that event which reward to give. Unity Ads views carry their reward method
 * as a callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_GTR : MonoBehaviour {

    public static UnityAds_GTR instance;
    private bool Gem_10; //보고 있는 에드몹 영상. false = 20젬, true = 10젬

    void Awake()
    {
        instance = this;

        // This is an assignment, not an added handler, so it replaces any handler set earlier.
        Prime31.AdMobAndroid.rewardBasedAdWatchedEvent = Admob_Reward_End;
    }

    public void ViewVideo_admob()
    {
        Gem_10 = false;
        Admob_Video.instance.Show_Video_Ads();
    }

    public void ViewVideo_admob_10gem()
    {
        Gem_10 = true;
        Admob_Video.instance.Show_Video_Ads();
    }

    /// <summary>
    /// Gem_10 holds whatever the last ViewVideo_admob call set. After the reward, the next video is
    /// requested.
    /// </summary>
    void Admob_Reward_End() //에드몹 영상 다 보면 보상, 다음 영상 요청
    {
        if (Gem_10)
        {
            Shop_Script.instance.unityads_1_end();
        }
        else
        {
            Shop_Script.instance.reward_admob_end();
        }
        Admob_Video.instance.Request_Video_Ads();
    }

    public void ViewVideo_2()
    {
        ShowVideo(Shop_Script.instance.unityads_2_end);
    }

    public void ViewVideo_3()
    {
        ShowVideo(Shop_Script.instance.unityads_3_end);
    }

    public void ViewVideo_4()
    {
        ShowVideo(Shop_Script.instance.unityads_4_end);
    }

    void ShowVideo(System.Action end_) //유니티 광고 끝까지 보면 보상
    {
        ShowOptions options = new ShowOptions();
        // Skipped or Failed views give no reward; only Finished calls end_.
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
            {
                end_();
            }
        };
        Advertisement.Show("rewardedVideo", options);
    }
}
