/*
 * When this object starts, it immediately shows an ad through FullAD_Ingame.
 */
using UnityEngine;

public class Admob_View : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Show_Ads();
	}
	
    void Show_Ads()
    {
        // Any INAPP[4] value above zero suppresses the ad.
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {

        }
        else
        {
            FullAD_Ingame.instance.ShowAds_Now();
        }

    }
}
