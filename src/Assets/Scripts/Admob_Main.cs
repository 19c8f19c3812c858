/*
 * When this object starts, it asks FullAD_Ingame to create a banner, depending on the saved
 * purchase data.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        Banner_Make();
    }
	
    void Banner_Make()
    {
        // A positive INAPP[4] value skips the banner entirely.
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            
        }
        else
        {
            FullAD_Ingame.instance.BannerMake();
        }
    }
}
