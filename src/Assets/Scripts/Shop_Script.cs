/*
 * Runs the lobby shop screen. Start sets up Google Play billing and queries nine SKUs. It wires
 * the purchase-success event so that the SKU's position in that array becomes the item number
 * BuySuccess grants, then syncs every button group with the saved game data. Store purchases, free
 * and ad rewards, gem draws and ticket buys all change Singleton<DataManager>.Instance.gameData or
 * the cooldown arrays in DataStreamManager, then save through GameScript_Lobby, refresh the
 * affected buttons and usually close the popup. Update repaints the cooldown labels every frame,
 * and the Check_* methods read gameData, so each change must happen before its refresh.
 */
using UnityEngine;

public class Shop_Script : MonoBehaviour {

    public static Shop_Script instance;
    /// <summary>
    /// When true, purchase_inapp skips the store and grants the item at once through BuySuccess.
    /// </summary>
    public bool OfflineMode;

    /// <summary>
    /// Player level thresholds for the five goal packs, filled in the Inspector; pack i unlocks
    /// when playerLevel &gt;= GOAL_LV[i].
    /// </summary>
    public int[] GOAL_LV = new int[5];
    /// <summary>
    /// One-time buttons 1 to 5 pair with gameData.INAPP[4] to INAPP[8], and each has a _BUYED twin
    /// that is shown instead once that counter is above zero.
    /// </summary>
    public GameObject BTN_ONEBUY_1, BTN_ONEBUY_2, BTN_ONEBUY_3, BTN_ONEBUY_4, BTN_ONEBUY_5;
    public GameObject BTN_ONEBUY_1_BUYED, BTN_ONEBUY_2_BUYED, BTN_ONEBUY_3_BUYED, BTN_ONEBUY_4_BUYED, BTN_ONEBUY_5_BUYED;

    /// <summary>
    /// Per goal pack, indexed 0 to 4: the claim button, its sprite (whose alpha reflects INAPP[7]),
    /// the claimed marker and the locked marker.
    /// </summary>
    public GameObject[] BTN_GOALPACK_GET;
    public UISprite[] SPRITE_BTN_GOALPACK_GET;
    public GameObject[] BTN_GOALPACK_GET_END;
    public GameObject[] BTN_GOALPACK_LOCKED;
    /// <summary>
    /// Per free or ad reward slot, indexed 0 to 5 to match DataStreamManager BuffBool/TimeBuff: the
    /// ready button, the waiting button and the countdown label.
    /// </summary>
    public GameObject[] BTN_FREE;
    public GameObject[] BTN_FREE_WAIT;
    public UILabel[] Label_Free_Wait;

    /// <summary>
    /// The auto-hunt buy button and its bought twin are toggled from ITEM_BUY[0]; BTN_AUTO appears
    /// only after that purchase.
    /// </summary>
    public GameObject BTN_ITEM_P, BTN_ITEM_P_BUYED;
    public GameObject BTN_AUTO;

    // Use this for initialization
    void Awake () 
    {
        instance = this;
    }
	
	void Start ()
    {
        string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		// Billing is initialized first so that the inventory query below and later purchaseProduct
		// calls work on a set-up store.
		Prime31.GoogleIAB.init( publicKey );

        // The order of this array defines the item numbers. The success handler passes
        // Array.IndexOf(skus, sku) to BuySuccess, so gempack1 maps to 0 and pk5 maps to 8,
        // matching the cases in purchase_inapp. Reordering it would grant different items.
        string[] skus = { "com.cymelix.gtr.gempack1", "com.cymelix.gtr.gempack2", "com.cymelix.gtr.gempack3", "com.cymelix.gtr.gempack4", "com.cymelix.gtr.pk1", "com.cymelix.gtr.pk2", "com.cymelix.gtr.pk3", "com.cymelix.gtr.pk4", "com.cymelix.gtr.pk5" };
        Prime31.GoogleIAB.queryInventory(skus);
        // Assigned with '=', so it replaces any handler already set on this event.
        Prime31.GoogleIAB.purchaseSucceededEvent = sku => BuySuccess(System.Array.IndexOf(skus, sku)); //구매 성공하면 지급

        // Syncs the buy buttons, free-slot buttons, goal packs, auto-hunt button and BTN_AUTO with
        // the loaded data before the first frame.
        CheckInAppBtn();

        Check_Shop_Time();
        Check_GoalPack_UI();
        CheckItem_Buy_Btn();
        SetAutoBtn();
        // Relies on Admob_Video.instance already being set, since Awake of scene objects runs
        // before any Start.
        Admob_Video.instance.Request_Video_Ads();
    }

    void Update()
    {
        // Only the countdown text changes per frame; swapping between the ready and waiting
        // buttons happens in Check_Shop_Time after each reward.
        Stream_Shop_Time();
    }

    //구매한 아이템 버튼 체크
    void CheckItem_Buy_Btn()
    {
        // Exactly one of the two auto-hunt buttons is active, chosen by ITEM_BUY[0].
        if (Singleton<DataManager>.Instance.gameData.ITEM_BUY[0] == true) //자동사냥 구매여부 체크
        {
            BTN_ITEM_P.SetActive(false);
            BTN_ITEM_P_BUYED.SetActive(true);
        }
        else
        {
            BTN_ITEM_P.SetActive(true);
            BTN_ITEM_P_BUYED.SetActive(false);
        }
    }

    /// <summary>
    /// Covers INAPP indices 4 to 8 only: a count above zero hides BTN_ONEBUY_n and shows its _BUYED
    /// twin (index 4 pairs with button 1, index 8 with button 5). Gem packs 0 to 3 have no buttons
    /// here and stay repeatable.
    /// </summary>
    void CheckInAppBtn() //구매한 아이템 또 구매못하게 버튼 체크 함수
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0) //구매한게 있으면
        {
            //= 해당 버튼이 일단 꺼지고 //
            //풀광고 없애기 패키지가 비활성화 되고//
            //풀광고  체크

            BTN_ONEBUY_1.SetActive(false);

            BTN_ONEBUY_1_BUYED.SetActive(true);
        }
        else
        {
            // = 해당 버튼이 일단 켜지고
            BTN_ONEBUY_1.SetActive(true);
            BTN_ONEBUY_1_BUYED.SetActive(false);
        }

        


        ////////////////////// 보석
        if (Singleton<DataManager>.Instance.gameData.INAPP[5] > 0) //구매한게 있으면
        {
            //= 해당 버튼이 일단 꺼지고 //
            BTN_ONEBUY_2.SetActive(false);
            BTN_ONEBUY_2_BUYED.SetActive(true);
        }
        else
        {
            // = 해당 버튼이 일단 켜지고
            BTN_ONEBUY_2.SetActive(true);
            BTN_ONEBUY_2_BUYED.SetActive(false);
        }

        ////////////////////// 보석
        if (Singleton<DataManager>.Instance.gameData.INAPP[6] > 0) //구매한게 있으면
        {
            //= 해당 버튼이 일단 꺼지고 //
            BTN_ONEBUY_3.SetActive(false);
            BTN_ONEBUY_3_BUYED.SetActive(true);
        }
        else
        {
            // = 해당 버튼이 일단 켜지고
            BTN_ONEBUY_3.SetActive(true);
            BTN_ONEBUY_3_BUYED.SetActive(false);
        }

        ////////////////////// 
        if (Singleton<DataManager>.Instance.gameData.INAPP[7] > 0) //구매한게 있으면
        {
            //= 해당 버튼이 일단 꺼지고 //
            BTN_ONEBUY_4.SetActive(false);
            BTN_ONEBUY_4_BUYED.SetActive(true);
        }
        else
        {
            // = 해당 버튼이 일단 켜지고
            BTN_ONEBUY_4.SetActive(true);
            BTN_ONEBUY_4_BUYED.SetActive(false);
        }

        // ////////////////////// 
        if (Singleton<DataManager>.Instance.gameData.INAPP[8] > 0) //구매한게 있으면
        {
            //= 해당 버튼이 일단 꺼지고 //
            BTN_ONEBUY_5.SetActive(false);
            BTN_ONEBUY_5_BUYED.SetActive(true);
        }
        else
        {
            // = 해당 버튼이 일단 켜지고
            BTN_ONEBUY_5.SetActive(true);
            BTN_ONEBUY_5_BUYED.SetActive(false);
        }


    }

    //특정 버튼 아이템스크립트 비슷하게 보석구매 각종 패키지 아이템 => 종류 1개
    void purchase_inapp(int i) // 버튼 넣으면 인덱스 넘버링해서 아래 함수에 전달하는 함수, 버튼 넣으면 => 맞는 구매항목 인덱스번호 => 그에맞는 상품 구매.
    {
        // Online, this only sends the store request; the item is granted later when
        // purchaseSucceededEvent fires. An index outside 0 to 8 sends nothing.
        if (OfflineMode == false)
        {
            switch (i)
            {
                case 0:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.gempack1", string.Empty, string.Empty);
                    break;
                case 1:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.gempack2", string.Empty, string.Empty);
                    break;
                case 2:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.gempack3", string.Empty, string.Empty);
                    break;
                case 3:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.gempack4", string.Empty, string.Empty);
                    break;
                case 4:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.pk1", string.Empty, string.Empty);
                    break;
                case 5:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.pk2", string.Empty, string.Empty);
                    break;
                case 6:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.pk3", string.Empty, string.Empty);
                    break;
                case 7:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.pk4", string.Empty, string.Empty);
                    break;
                case 8:
                    Prime31.GoogleIAB.purchaseProduct("com.cymelix.gtr.pk5", string.Empty, string.Empty);
                    break;
            }
        }
        else
        {
           
            // Offline, the same item number goes straight to BuySuccess with no store round trip.
            BuySuccess(i);
        }
    }

    void FakeInApp() //디버깅 용으로 쓰이는 코드 진짜 구매하는 코드 아님
    {
        EffectManager.instance.SystemMessage("ERROR 707", 1); //구매 오류 에러코드 707
    }

    public void BuySuccess(int itemnum)// 인앱 구매가 성공하면 시스템메시지 알려주고 오프라인으로 조작이 가능하다면 해당 아이템 지급하는 함수.
    {
        // Stays 0 for cases 4 and 7, so GetGem below is then called with 0.
        int Get_Gem_Numb = 0;

        switch (itemnum)
        {
            case 0: //220 젬
                Get_Gem_Numb = 220;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 1: //600 젬
                Get_Gem_Numb = 600;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 2: //2600 젬
                Get_Gem_Numb = 2600;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 3: //7500 젬
                Get_Gem_Numb = 7500;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 4: //보석패키지
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(269) + " " + DataTableManager.Instance.GetLanguageData(268), 1);
                EffectManager.instance.AudioPlay_Success(1);
                break;
            case 5: //1000 젬
                Get_Gem_Numb = 1000;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 6: //6000 젬
                Get_Gem_Numb = 6000;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
            case 7: //30일일단위 패키지
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(479) + " " + DataTableManager.Instance.GetLanguageData(268), 1);
                EffectManager.instance.AudioPlay_Success(1);
                break;
            case 8: //7일 출석체크 구매하면 100젬과 뽑기권 3개를 지급
                Get_Gem_Numb = 100;
                // Case 8 also adds three to Gift[0], the stock that buy_turret_by_giftbox spends
                // one at a time.
                Singleton<DataManager>.Instance.gameData.Gift[0] += 3;
                EffectManager.instance.SystemMessage_Gem(Get_Gem_Numb + "", 0);
                break;
        }

        // Runs for every item number, after the switch has picked the gem amount.
        GameScript_Lobby.instance.GetGem(Get_Gem_Numb);
        // Incremented rather than set, so repeat purchases accumulate; the checks in this class
        // only test whether it is above zero.
        Singleton<DataManager>.Instance.gameData.INAPP[itemnum]++; //구매한 인덱스의 구매체크 1증가
        // INAPP[4] above zero also removes the banner, and elsewhere in this class it makes the ad
        // reward buttons grant directly without an ad.
        if(Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            FullAD_Ingame.instance.DesBanner();
        }
        // Saved after every gameData change above, so the stored copy includes the new INAPP count
        // and any added gifts.
        GameScript_Lobby.instance.PlayerData_Save(); //저장시켜줌
        CheckInAppBtn(); //끕니다.

        Check_GoalPack_UI(); //목표팩 구매 체크 UI체크. SetActive 한번 시행시켜줌

        GameScript_Lobby.instance.Close_UI(); //켜져있던 팝업을 끕니다...
    }

    /// <summary>
    /// Only item 0 is handled, adding three gift tickets; any other value skips the switch but
    /// still saves, refreshes and closes the popup. Unlike BuySuccess, this touches no INAPP
    /// counter.
    /// </summary>
    public void BuySuccess_Etc(int itemnum)// 인앱 구매가 성공하면 시스템메시지 알려주고 오프라인으로 조작이 가능하다면 해당 아이템 지급하는 함수.
    {
        switch (itemnum)
        {
            case 0: //7일 출석체크 구매하면 뽑기권 3개를 지급
                Singleton<DataManager>.Instance.gameData.Gift[0] += 3;
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(268), 1);
                break;
        }

        GameScript_Lobby.instance.PlayerData_Save(); //저장시켜줌
        CheckInAppBtn(); //끕니다.
        Check_GoalPack_UI(); //목표팩 구매 체크 UI체크. SetActive 한번 시행시켜줌
        GameScript_Lobby.instance.Close_UI(); //켜져있던 팝업을 끕니다...
    }

    //목표팩 잠금해제 함수. 플레이어 레벨로 목표팩 잠금해제
    public void Check_GoalPack_UI() // 부팅시에 목표 해제팩 확인하고 몇일차 해제됐는지 함수 => 목표해제 => + 수령 안했으면 -> 해제상태 -> 보상확인 -> 수령했으면 ->
    {
        // Each of the five packs ends up in exactly one state: locked when the level is below
        // GOAL_LV, claimable when unlocked and GOALPACK_END is false, or claimed. For example,
        // with GOAL_LV[2] = 10, playerLevel 12 and GOALPACK_END[2] false, the claim button shows
        // and the locked marker hides.
        int check_lv = Singleton<DataManager>.Instance.gameData.playerLevel;

        for (int i = 0; i < 5; i++)
        {
            if (check_lv >= GOAL_LV[i])
            {
                if (Singleton<DataManager>.Instance.gameData.GOALPACK_END[i] == false)
                {
                    BTN_GOALPACK_GET[i].SetActive(true);
                    BTN_GOALPACK_GET_END[i].SetActive(false);
                }
                else
                {
                    BTN_GOALPACK_GET[i].SetActive(false);
                    BTN_GOALPACK_GET_END[i].SetActive(true);
                }
                BTN_GOALPACK_LOCKED[i].SetActive(false);
            }
            else // 레벨 미달. 
            {
                BTN_GOALPACK_GET[i].SetActive(false);
                BTN_GOALPACK_GET_END[i].SetActive(false);
                BTN_GOALPACK_LOCKED[i].SetActive(true);
            }
        }

        //목표팩 구매후 버튼 알파 조절
        for (int i = 0; i < 5; i++)
        {
            // Alpha 1 when the goal pack (INAPP[7]) is bought and 0.3 otherwise; the button stays
            // active either way, and get_reward_goalpack grants nothing without that purchase.
            if (Singleton<DataManager>.Instance.gameData.INAPP[7] > 0)
            {
                SPRITE_BTN_GOALPACK_GET[i].alpha = 1;
            }
            else
            {
                SPRITE_BTN_GOALPACK_GET[i].alpha = 0.3f;
            }
        }
    }

    /// <summary>
    /// The level and claimed state are shown by which buttons Check_GoalPack_UI enables; this
    /// method itself checks only INAPP[7].
    /// </summary>
    public void get_reward_goalpack(int numb_) // numb_ 0,1,2,3,4 해제된 목표팩 순서대로 구매할 수 있게 만들어짐. ex)3일차 목표팩이면 3으로. 
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[7] > 0)
        {
            // Marked claimed before the rewards, so the Check_GoalPack_UI call at the end switches
            // this pack to its claimed marker.
            Singleton<DataManager>.Instance.gameData.GOALPACK_END[numb_] = true;

            switch (numb_)
            {
                case 0:
                    //젬 200, 레드 30
                    GameScript_Lobby.instance.GetGem(200);
                    GameScript_Lobby.instance.GetRedGem(30);
                    GameScript_Lobby.instance.GetGold(30000);
                    break;
                case 1:
                    //젬 300, 강화석 25종 10개
                    GameScript_Lobby.instance.GetGem(300);
                    GameScript_Lobby.instance.GetRedGem(40);
                    GameScript_Lobby.instance.GetMaterial_Numb(25, 10);
                    break;
                case 2:
                    //젬 400, 강화석 26종 10개
                    GameScript_Lobby.instance.GetGem(400);
                    GameScript_Lobby.instance.GetRedGem(50);
                    GameScript_Lobby.instance.GetMaterial_Numb(26, 10);
                    break;
                case 3:
                    //젬 500, 강화석 27종 10개
                    GameScript_Lobby.instance.GetGem(500);
                    GameScript_Lobby.instance.GetRedGem(60);
                    GameScript_Lobby.instance.GetMaterial_Numb(27, 10);
                    break;
                case 4:
                    //젬 600, 강화석 28종 10개
                    GameScript_Lobby.instance.GetGem(600);
                    GameScript_Lobby.instance.GetRedGem(70);
                    GameScript_Lobby.instance.GetMaterial_Numb(28, 10);
                    break;
            }

            //System Message goal pack
            EffectManager.instance.SystemMessage_GET_GOAL_PACK(numb_);
            GameScript_Lobby.instance.PlayerData_Save();
            Check_GoalPack_UI();
            GameScript_Lobby.instance.Close_UI();
        }
    }
    //광고버튼 함수들

    private void to_admob_reward_popup() //에드몹 광고 보여주는것 
    {
        // With INAPP[4] bought, the slot 5 reward is granted at once with no ad; otherwise UI
        // state 8 opens. The UI effect plays in both cases.
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            reward_admob_end();
        }
        else
        {
            GameScript_Lobby.instance.UI_STATE_OPEN = 8;
            GameScript_Lobby.instance.SetUI();
        }
        UIEF_W_Script.instance.Make_UI_Effect(0);
    }

    private void to_admob_reward() //에드몹 광고 보여주는것 
    {
        // UI state 0 is applied before either branch runs.
        GameScript_Lobby.instance.UI_STATE_OPEN = 0;
        GameScript_Lobby.instance.SetUI();
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            reward_admob_end();
        }
        else
        {
            // This path only starts the ad; no reward is granted in this method.
            UnityAds_GTR.instance.ViewVideo_admob();
        }
    }

    public void reward_admob_end()
    {
        // Slot 5 reward: 20 gems. The slot's cooldown is set to 900 and its ready flag is cleared,
        // so Check_Shop_Time shows its waiting button and Stream_Shop_Time starts the countdown.
        int value_ = 20;
        GameScript_Lobby.instance.GetGem(value_);
        DataStreamManager.instance.TimeBuff[5] = 900f; //900
        DataStreamManager.instance.BuffBool[5] = false;
        GameScript_Lobby.instance.PlayerData_Save();
        Check_Shop_Time();
        EffectManager.instance.SystemMessage_Gem(value_ + "", 0); //리워드 보고 버튼 누른 후 보상 시스템 메시지
    }

    private void unityads_1()
    {
        // Slot 1: owners of INAPP[4] get the 10-gem reward and the UI effect directly; others only
        // start the ad here.
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            unityads_1_end();
            UIEF_W_Script.instance.Make_UI_Effect(0);
        }
        else
            UnityAds_GTR.instance.ViewVideo_admob_10gem();
    }

    private void unityads_2()
    {
        // Slots 2 to 4 always start their ad, regardless of INAPP[4]; unityads_2_end to
        // unityads_4_end grant those slots' rewards and set their 600 cooldowns.
        UnityAds_GTR.instance.ViewVideo_2();
        UIEF_W_Script.instance.Make_UI_Effect(0);
    }
    private void unityads_3()
    {
        UnityAds_GTR.instance.ViewVideo_3();
        UIEF_W_Script.instance.Make_UI_Effect(0);
    }
    private void unityads_4()
    {
        UnityAds_GTR.instance.ViewVideo_4();
        UIEF_W_Script.instance.Make_UI_Effect(0);
    }

    private void free_get_gem() //광고보지 않고 받는 무료 보석
    {
        // Slot 0 needs no ad: 5 gems and a cooldown of 1200, longer than the 600 used by the ad
        // slots.
        int value_ = 5;
        GameScript_Lobby.instance.GetGem(value_);
        DataStreamManager.instance.TimeBuff[0] = 1200f;
        DataStreamManager.instance.BuffBool[0] = false;
        GameScript_Lobby.instance.PlayerData_Save();
        Check_Shop_Time();

        EffectManager.instance.SystemMessage_GetGem_Msg(value_); //무료 보석 구매
    }


    public void unityads_1_end()
    {
        // Slot 1: 10 gems and a 600 cooldown.
        int value_ = 10;
        GameScript_Lobby.instance.GetGem(value_);
        DataStreamManager.instance.TimeBuff[1] = 600f; //600
        DataStreamManager.instance.BuffBool[1] = false;
        GameScript_Lobby.instance.PlayerData_Save();
        Check_Shop_Time();
        EffectManager.instance.SystemMessage_GetGem_Msg(value_); //리워드 보고 받은 보석
    }
    public void unityads_2_end()
    {
        // Slot 2 pays red gems; unlike slots 0, 1 and 5, slots 2 to 4 also close the open popup.
        int value_ = 5;
        GameScript_Lobby.instance.GetRedGem(value_);
        DataStreamManager.instance.TimeBuff[2] = 600f;
        DataStreamManager.instance.BuffBool[2] = false;
        GameScript_Lobby.instance.PlayerData_Save();
        EffectManager.instance.SystemMessage_Gem(value_ + "", 1);
        GameScript_Lobby.instance.Close_UI();
        Check_Shop_Time();
    }
    public void unityads_3_end()
    {
        DataStreamManager.instance.TimeBuff[3] = 600f;
        DataStreamManager.instance.BuffBool[3] = false;

        // The returned pair is [turret index, piece count]; for example, {4, 3} adds three pieces
        // to Turret_Piece_Numb[4].
        int[] piece_ = DataBaseScript.instance.Get_Turret_Piece_Draw_Ads();

        Singleton<DataManager>.Instance.gameData.Turret_Piece_Numb[piece_[0]] += piece_[1];
        GameScript_Lobby.instance.PlayerData_Save();

        EffectManager.instance.SystemMessage_GET_TURRET_PIECE(piece_[0], piece_[1]);
        GameScript_Lobby.instance.Close_UI();
        Check_Shop_Time();
    }
    public void unityads_4_end()
    {
        DataStreamManager.instance.TimeBuff[4] = 600f;
        DataStreamManager.instance.BuffBool[4] = false;

        // Draw mode 0 is used here and mode 1 for gem purchases; the result [material index,
        // amount] is added to material_etc.
        int[] stone_ = DataBaseScript.instance.Get_Stone_Draw_End(0);

        Singleton<DataManager>.Instance.gameData.material_etc[stone_[0]] += stone_[1];
        GameScript_Lobby.instance.PlayerData_Save();

        EffectManager.instance.SystemMessage_GetMat_Full_One(stone_[0], stone_[1]);
        GameScript_Lobby.instance.Close_UI();
        Check_Shop_Time();
    }


    //상점 무료 버튼 대기상태 체크
    public void Check_Shop_Time()
    {
        // Each of slots 0 to 5 shows either its ready or its waiting button from BuffBool[i], so
        // the Inspector arrays need at least six entries.
        for(int i = 0; i < 6; i++)
        {
            if (DataStreamManager.instance.BuffBool[i] == true)
            {
                BTN_FREE[i].SetActive(true);
                BTN_FREE_WAIT[i].SetActive(false);
            }
            else
            {
                BTN_FREE[i].SetActive(false);
                BTN_FREE_WAIT[i].SetActive(true);
            }
        }
    }

    public void Stream_Shop_Time() //무료 버튼에 남은 시간 보여주기 매 프레임
    {
        // Only waiting slots get their label rewritten. The cast truncates the time, so 599.7 is
        // passed to SecondToTime as 599.
        for (int i = 0; i < 6; i++)
        {
            if (DataStreamManager.instance.BuffBool[i] == false)
            {
                Label_Free_Wait[i].text = DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[i]);
            }
        }
    }

    //////////////index_ 0

    private void buy_turret_by_giftbox()
    {
        // Costs one Gift[0]; with none left, nothing happens and no message appears. If
        // Bool_Can_Get_Turret fails, language entry 196 and the error sound play and the gift is
        // kept.
        if (Singleton<DataManager>.Instance.gameData.Gift[0] >= 1) //기프트 박스로 구매
        {
            if (DataBaseScript.instance.Bool_Can_Get_Turret() == true) //가챠 구매
            {
                Singleton<DataManager>.Instance.gameData.Gift[0]--; //기프트 수량--

                // The draw finds an empty inventory slot, picks a star grade from the gift table,
                // then picks a turret of that grade. The turret index goes into the slot, and a
                // turret drawn for the first time is added to Turret_Book.
                int index_ = DataBaseScript.instance.Check_Inven_Empty(); //사용중이지 않은 인벤넘버를 가져옴
                int star_ = DataBaseScript.instance.Get_Star_Draw_Turret_Gift_0();
                int n_ = DataBaseScript.instance.Get_Index_Turret_By_Star(star_); //무기별 별확률을 구하여 무기 인덱스를 반환

                Singleton<DataManager>.Instance.gameData.Inven_Turret_Index[index_] = n_; //인벤토리에 뽑은 무기를 넣는다. 

                if (Singleton<DataManager>.Instance.gameData.Turret_Book[n_] == false) //뽑은 무기가 도감에 최초 등록되는것이라면 도감에 추가시킴
                {
                    Singleton<DataManager>.Instance.gameData.Turret_Book[n_] = true;
                }

                GameScript_Lobby.instance.PlayerData_Save(); //저장

                EffectManager.instance.SystemMessage_GET_TURRET_DRAW(n_); // 메시지 보낸다.

                GameScript_Lobby.instance.Close_UI();
                Check_Shop_Time(); //gift 체크

                UIEF_W_Script.instance.Make_UI_Effect(0); //파티클 효과 
                // The cloud save runs only when signed in to Play Games; the local save above
                // always runs.
                if (Prime31.PlayGameServices.isSignedIn())
                {
                    Singleton<DataManager>.Instance.SaveData_Cloud();
                }
            }
            else
            {
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData_2(196), 2); //무기 풀 차서 다 못얻는다는 시스템 메시지 
                EffectManager.instance.AudioPlay(2);
            }
        }
        
    }
    /// <summary>
    /// Same flow as the gift box draw, but paid in gems with the rare star table. Gems are deducted
    /// only after both the balance check and the inventory check pass, so a failed check costs
    /// nothing.
    /// </summary>
    private void buy_turret_by_gem() // 젬으로 돌리기
    {
        int price_ = DataBaseScript.instance.Draw_Turret_Piece_Gem_Price();

        if (GameScript_Lobby.instance.Now_Gem() >= price_)
        {

            if (DataBaseScript.instance.Bool_Can_Get_Turret() == true) //가챠 구매
            {
                GameScript_Lobby.instance.GEM -= price_; //가격만큼 돈지불


                int index_ = DataBaseScript.instance.Check_Inven_Empty(); //사용중이지 않은 인벤넘버를 가져옴
                int star_ = DataBaseScript.instance.Get_Star_Draw_Turret_Rare();
                int n_ = DataBaseScript.instance.Get_Index_Turret_By_Star(star_); //무기별 별확률을 구하여 무기 인덱스를 반환

                Singleton<DataManager>.Instance.gameData.Inven_Turret_Index[index_] = n_; //인벤토리에 뽑은 무기를 넣는다. 

                if (Singleton<DataManager>.Instance.gameData.Turret_Book[n_] == false) //뽑은 무기가 도감에 최초 등록되는것이라면 도감에 추가시킴
                {
                    Singleton<DataManager>.Instance.gameData.Turret_Book[n_] = true;
                }


                GameScript_Lobby.instance.PlayerData_Save(); //저장

                EffectManager.instance.SystemMessage_GET_TURRET_DRAW(n_); // 메시지 보낸다.

                GameScript_Lobby.instance.Close_UI();
                Check_Shop_Time(); //gift 체크

                UIEF_W_Script.instance.Make_UI_Effect(0); //파티클 효과 
                if (Prime31.PlayGameServices.isSignedIn())
                {
                    Singleton<DataManager>.Instance.SaveData_Cloud();
                }
            }
            else
            {
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData_2(196), 2); //무기 풀 차서 다 못얻는다는 시스템 메시지 
                EffectManager.instance.AudioPlay(2);
            }
        }
    }

    /// <summary>
    /// Checks room for all ten before charging, then draws ten times. Each pass asks
    /// Check_Inven_Empty again after the previous turret has been written, so the draws fill
    /// successive slots, and the ten indices are gathered for one combined message.
    /// </summary>
    private void buy_turret_by_gem10x() // 젬으로 10x 돌리기
    { 
        int price_ = DataBaseScript.instance.Draw_Turret_Piece_Gem_Price10x(); //10x 가격 

        if (GameScript_Lobby.instance.Now_Gem() >= price_) //소지금액이 가격보다 크면
        {
            if (DataBaseScript.instance.Bool_Can_Get_Turret_10x() == true) //10개 다 가능한지 체크하는건 sold out될때만 뽑기 불가능하게 만들라는 기획에 의함 
            {
                GameScript_Lobby.instance.GEM -= price_; //가져가기

                int[] _n_temp = new int[10]; //임시저장변수. 

                for (int i = 0; i < 10; i++) //10x니까 10회 돌리기
                {
                    int index_ = DataBaseScript.instance.Check_Inven_Empty();
                    int star_ = DataBaseScript.instance.Get_Star_Draw_Turret_Rare();
                    int n_ = DataBaseScript.instance.Get_Index_Turret_By_Star(star_);

                    Singleton<DataManager>.Instance.gameData.Inven_Turret_Index[index_] = n_;

                    if (Singleton<DataManager>.Instance.gameData.Turret_Book[n_] == false) //도감 체크
                    {
                        Singleton<DataManager>.Instance.gameData.Turret_Book[n_] = true;
                    }

                    _n_temp[i] = n_;
                }

                GameScript_Lobby.instance.PlayerData_Save(); // 저장

                EffectManager.instance.SystemMessage_GET_TURRET_DRAW_10X(_n_temp); //10x리턴하는 시스템메시지. stream 형식

                GameScript_Lobby.instance.Close_UI();
                Check_Shop_Time(); // mat & gift boolean 체크 => 쿨타임 남았으면 무료 -> 쿨타임 돌리면 광고.

                UIEF_W_Script.instance.Make_UI_Effect(0); //파티클 출력
                if (Prime31.PlayGameServices.isSignedIn())
                {
                    Singleton<DataManager>.Instance.SaveData_Cloud();
                }
            }
            else
            {
                EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData_2(196), 2);
                EffectManager.instance.AudioPlay(2);
            }
        }
    }

    /// <summary>
    /// Pays in materials instead of gems. Star 0, 1 or 2 selects which material and how many via
    /// Get_Need_Material_With_Star, which returns [index, count] and is called twice, once per
    /// value. With too little of that material, nothing happens.
    /// </summary>
    private void buy_piece_turret(int star_numb_) //star_numb_ => 0 = 흰별, 1 = 파란별, 2 = 금별
    {
        int mat_index_ = DataBaseScript.instance.Get_Need_Material_With_Star(star_numb_)[0]; //별에 해당하는 강화석 종류를 가져옴
        int mat_numb_ = DataBaseScript.instance.Get_Need_Material_With_Star(star_numb_)[1]; // 별에 해당하는 강화석 수량을 가져옴

        if (Singleton<DataManager>.Instance.gameData.material_etc[mat_index_] >= mat_numb_)
        {
            Singleton<DataManager>.Instance.gameData.material_etc[mat_index_] -= mat_numb_; //강화석 소모해서

            // Returns [turret index, piece count] for the chosen star grade.
            int[] piece_ = DataBaseScript.instance.Get_Turret_Piece_Draw_With_Star(star_numb_); //별로 파편체크함 별종류에 따라 확률체크로 인덱스와 지급수량을 반환받음

            Singleton<DataManager>.Instance.gameData.Turret_Piece_Numb[piece_[0]] += piece_[1]; //piece_[0] 무기인덱스 piece_[1] 별에대한 파편지급수량
            GameScript_Lobby.instance.PlayerData_Save();

            EffectManager.instance.SystemMessage_GET_TURRET_PIECE(piece_[0], piece_[1]); //               | | 파편획득.

            GameScript_Lobby.instance.Close_UI();
            Check_Shop_Time();

            UIEF_W_Script.instance.Make_UI_Effect(0); //파티클 출력
            if (Prime31.PlayGameServices.isSignedIn())
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }
    ////////////////////////////

    private void buy_stone_by_gem() //돌 젬으로 구매
    {
        // A single paid material draw with mode 1; the pair it returns is [material index,
        // amount].
        int price_ = DataBaseScript.instance.Draw_Stone_Gem_Price();

        if (GameScript_Lobby.instance.Now_Gem() >= price_)
        {
            GameScript_Lobby.instance.GEM -= price_;

            int[] stone_ = DataBaseScript.instance.Get_Stone_Draw_End(1); //랜덤 돌 돌리기

            Singleton<DataManager>.Instance.gameData.material_etc[stone_[0]] += stone_[1];
            GameScript_Lobby.instance.PlayerData_Save();

            EffectManager.instance.SystemMessage_GetMat_Full_One(stone_[0], stone_[1]); //돌얻은 값 보여줌

            GameScript_Lobby.instance.Close_UI();
            Check_Shop_Time();

            UIEF_W_Script.instance.Make_UI_Effect(0); //파티클 출력
            if (Prime31.PlayGameServices.isSignedIn())
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }
    private void buy_stone_by_gem10()
    {
        // The price equals ten single draws, while the loop below draws eleven times. The eleven
        // results go into parallel arrays (_EndMat for the index, _EndMat_v for the amount) for
        // the 10x message.
        int price_ = DataBaseScript.instance.Draw_Stone_Gem_Price() * 10; //10배 계산해줌

        if (GameScript_Lobby.instance.Now_Gem() >= price_)
        {
            GameScript_Lobby.instance.GEM -= price_; //젬에서 지불

            int[] _EndMat = new int[11];
            int[] _EndMat_v = new int[11];

            for (int i = 0; i < 11; i++) //젬을 지불하고 강화석 수령
            {
                int[] stone_ = DataBaseScript.instance.Get_Stone_Draw_End(1);

                Singleton<DataManager>.Instance.gameData.material_etc[stone_[0]] += stone_[1];

                _EndMat[i] = stone_[0];
                _EndMat_v[i] = stone_[1];
            }

            GameScript_Lobby.instance.PlayerData_Save(); //11결과를

            EffectManager.instance.SystemMessage_GetMat_Full_10x(_EndMat, _EndMat_v); // 시스템 메시지로 출력

            GameScript_Lobby.instance.Close_UI();
            Check_Shop_Time();

            UIEF_W_Script.instance.Make_UI_Effect(0); //파티클
            if (Prime31.PlayGameServices.isSignedIn())
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }

    private void buy_ticket_def()
    {
        // A fixed 50 gems refills DefTicket to Max_Ticket_Def rather than adding one, and the
        // purchase is refused when already at or above the max. For example, 2 tickets of a max of
        // 5 become 5.
        if (GameScript_Lobby.instance.Now_Gem() >= 50 && Singleton<DataManager>.Instance.gameData.DefTicket < DataBaseScript.instance.Max_Ticket_Def())
        {
            GameScript_Lobby.instance.GEM -= 50;
            Singleton<DataManager>.Instance.gameData.DefTicket = DataBaseScript.instance.Max_Ticket_Def();

            GameScript_Lobby.instance.PlayerData_Save();
            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Success(1);
        }
    }

    private void buy_ticket_br()
    {
        // Same refill rule for RaidTicket against Max_Ticket_BR.
        if (GameScript_Lobby.instance.Now_Gem() >= 50 && Singleton<DataManager>.Instance.gameData.RaidTicket < DataBaseScript.instance.Max_Ticket_BR())
        {
            GameScript_Lobby.instance.GEM -= 50;
            Singleton<DataManager>.Instance.gameData.RaidTicket = DataBaseScript.instance.Max_Ticket_BR();

            GameScript_Lobby.instance.PlayerData_Save();
            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Success(1);
        }
    }

    /// <summary>
    /// 1000 gems set ITEM_BUY[0]. CheckItem_Buy_Btn and SetAutoBtn then swap in the bought button
    /// and reveal BTN_AUTO.
    /// </summary>
    private void buy_auto() //1000 젬에 자동전투 구매
    {
        if (GameScript_Lobby.instance.Now_Gem() >= 1000)
        {
            GameScript_Lobby.instance.GEM -= 1000; //가격의 차감
            Singleton<DataManager>.Instance.gameData.ITEM_BUY[0] = true; //구매체크.
            GameScript_Lobby.instance.PlayerData_Save(); //보드수정하고 저장시킴

            UIEF_W_Script.instance.Make_UI_Effect(0);
            EffectManager.instance.AudioPlay_Success(1);

            CheckItem_Buy_Btn();

            SetAutoBtn();

            GameScript_Lobby.instance.toauto(); //로비씬 변수체크용으로 여기도 로비씬 인가시에 변수 체크.
                                               
            if (Prime31.PlayGameServices.isSignedIn())
            {
                Singleton<DataManager>.Instance.SaveData_Cloud();
            }
        }
    }

    void SetAutoBtn()
    {
        // BTN_AUTO is visible only once ITEM_BUY[0] is true.
        if (Singleton<DataManager>.Instance.gameData.ITEM_BUY[0] == true) //자동사냥 구매여부 체크
        {
            BTN_AUTO.SetActive(true);
        }
        else
        {
            BTN_AUTO.SetActive(false);
        }
    }

    private void torestore()
    {
    }

    /// <summary>
    /// Grants the reward for day index_ 0 to 6. An index outside that range grants nothing but
    /// still saves, shows language entry 285, plays the effects and refreshes Check_7. This method
    /// doesn't record which day was claimed.
    /// </summary>
    public void Get_Day_7(int index_)
    {
        switch (index_)
        {
            case 0:
                GameScript_Lobby.instance.GetGem(100);
                break;
            case 1:
                GameScript_Lobby.instance.GetRedGem(200);
                break;
            case 2:
                GameScript_Lobby.instance.GetGem(200);
                break;
            case 3:
                GameScript_Lobby.instance.GetMaterial_Numb(27, 50);
                break;
            case 4:
                GameScript_Lobby.instance.GetGem(300);
                break;
            case 5:
                GameScript_Lobby.instance.GetMaterial_Numb(28, 20);
                break;
            case 6:
                GameScript_Lobby.instance.GetMaterial_Numb(29, 20);
                break;
        }

        GameScript_Lobby.instance.PlayerData_Save();
        EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(285), 1);
        UIEF_W_Script.instance.Make_UI_Effect(0);
        EffectManager.instance.AudioPlay_Success(1);

        // The refresh runs last, after the rewards have been added and saved.
        Check_7.instance.SetUI_CheckIn();
    }
}
