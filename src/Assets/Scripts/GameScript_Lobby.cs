/*
 * Keeps lobby state: which popup is open, the auto-battle flag and the currency labels. Its
 * helpers add to the gems, red gems, gold and materials held in DataManager's GameData, changing
 * memory only. PlayerData_Save writes the file and then refreshes the labels, so callers save
 * after a change to show the new counts. Start closes every popup, reads the auto flag and fills
 * the labels.
 */
using UnityEngine;

public class GameScript_Lobby : MonoBehaviour
{
    public static GameScript_Lobby instance;

    public int UI_STATE_OPEN; //열린 팝업 번호. 0 = 없음, 8 = 광고 보상 질문
    public GameObject[] UI_POPUP; //UI_STATE_OPEN 번호의 팝업
    public UILabel Label_Gem, Label_RedGem, Label_Gold;
    public bool AUTO; //자동사냥 켜짐

    public int GEM //저장된 보석
    {
        get { return Singleton<DataManager>.Instance.gameData.GEM; }
        set { Singleton<DataManager>.Instance.gameData.GEM = value; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Close_UI();
        toauto();
        Set_Label();
    }

    public int Now_Gem()
    {
        return GEM;
    }

    public void GetGem(int numb_)
    {
        // A negative numb_ subtracts gems.
        GEM += numb_;
    }

    public void GetRedGem(int numb_)
    {
        Singleton<DataManager>.Instance.gameData.RED_GEM += numb_;
    }

    public void GetGold(int numb_)
    {
        Singleton<DataManager>.Instance.gameData.GOLD += numb_;
    }

    public void GetMaterial_Numb(int index_, int numb_)
    {
        // index_ must lie in 0..29 to fit the 30-slot array.
        Singleton<DataManager>.Instance.gameData.material_etc[index_] += numb_;
    }

    public void PlayerData_Save()
    {
        Singleton<DataManager>.Instance.SaveData();
        Set_Label();
    }

    void Set_Label() //보석, 레드보석, 골드 표시
    {
        Label_Gem.text = GEM + "";
        Label_RedGem.text = Singleton<DataManager>.Instance.gameData.RED_GEM + "";
        Label_Gold.text = Singleton<DataManager>.Instance.gameData.GOLD + "";
    }

    public void SetUI() //UI_STATE_OPEN 팝업만 켬
    {
        // The loop starts at 1, so UI_POPUP[0] is never switched, and UI_STATE_OPEN 0 matches no
        // popup and hides them all; with 8 open, only UI_POPUP[8] is shown.
        for (int i = 1; i < UI_POPUP.Length; i++)
        {
            UI_POPUP[i].SetActive(i == UI_STATE_OPEN);
        }
    }

    public void Close_UI()
    {
        UI_STATE_OPEN = 0;
        SetUI();
    }

    public void toauto() //자동사냥 구매했으면 켬
    {
        AUTO = Singleton<DataManager>.Instance.gameData.ITEM_BUY[0];
    }
}
