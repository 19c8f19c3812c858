/*
 * These xUnit tests cover the lobby shop. Each test starts from a new saved GameData with payments
 * off and builds the lobby with LobbyScene.Load. It then presses buttons by name and checks
 * GameData fields, widget states and printed lines. Console output is captured for each call, so a
 * test can look for ad, warning or purchase messages. The tests share static singletons and
 * Console, so parallel runs are turned off.
 */
using System.Xml.Serialization;
using Prime31;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game through the start's own scene builder.
public class ShopTests
{
    /// <summary>
    /// The scene is replaced by every Restart; Press and Frame act on the current one.
    /// </summary>
    LobbyScene scene;
    /// <summary>
    /// The save object is read through the singleton on each use, so it follows any replacement
    /// GameData.
    /// </summary>
    static GameData Data => Singleton<DataManager>.Instance.gameData;
    static Shop_Script Shop => Shop_Script.instance;

    /// <summary>
    /// xUnit makes a new instance for each test, so no state is carried over from an earlier test.
    /// </summary>
    public ShopTests()
    {
        Singleton<DataManager>.Instance.gameData = new GameData();
        Singleton<DataManager>.Instance.SaveData();
        GoogleIAB.pays = false;
        Restart();
    }

    /// <summary>
    /// Returns what loading printed, for example the full-screen ad line.
    /// </summary>
    string Restart() => Output(() => scene = LobbyScene.Load());

    /// <summary>
    /// The value goes to the scene as the button's argument, such as an item number for
    /// purchase_inapp.
    /// </summary>
    string Press(string button, object value = null) => Output(() => scene.Press(button, value));

    string Pay(int item)
    {
        // pays stays true for the rest of the test; only the constructor sets it back.
        GoogleIAB.pays = true;
        return Press("purchase_inapp", item);
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally restores the real console even if the action throws, so a failing press does
        // not leave later output captured.
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// from skips leading entries: Sum(material_etc, 25) adds slots 25 to 29, the five stone kinds.
    /// </summary>
    static int Sum(int[] numbers, int from = 0) => numbers.Skip(from).Sum();

    static int Turrets() => Data.Inven_Turret_Index.Count(i => i != -1);

    // build and start
    [Fact]
    public void ShopOpensWithBoughtPacksGoalPacksWaitsAndAuto()
    {
        // A new game shows pack 5 unbought, goal pack 0 locked and faded to 0.3, the free gem
        // button ready and auto hidden.
        Assert.True(Shop.BTN_ONEBUY_5.activeSelf);
        Assert.False(Shop.BTN_ONEBUY_5_BUYED.activeSelf);
        Assert.True(Shop.BTN_GOALPACK_LOCKED[0].activeSelf);
        Assert.Equal(0.3f, Shop.SPRITE_BTN_GOALPACK_GET[0].alpha);
        Assert.True(Shop.BTN_FREE[0].activeSelf);
        Assert.False(Shop.BTN_FREE_WAIT[0].activeSelf);
        Assert.False(Shop.BTN_AUTO.activeSelf);

        // At level 10 with pack 0 claimed, pack 0 shows as done, pack 1 can be claimed and pack 2
        // stays locked.
        Data.INAPP[8] = 1;
        Data.INAPP[7] = 1;
        Data.playerLevel = 10;
        Data.GOALPACK_END[0] = true;
        Data.ITEM_BUY[0] = true;
        Singleton<DataManager>.Instance.SaveData();
        Restart();
        Assert.False(Shop.BTN_ONEBUY_5.activeSelf);
        Assert.True(Shop.BTN_ONEBUY_5_BUYED.activeSelf);
        Assert.True(Shop.BTN_GOALPACK_GET_END[0].activeSelf);
        Assert.True(Shop.BTN_GOALPACK_GET[1].activeSelf);
        Assert.True(Shop.BTN_GOALPACK_LOCKED[2].activeSelf);
        Assert.Equal(1f, Shop.SPRITE_BTN_GOALPACK_GET[0].alpha);
        Assert.True(Shop.BTN_AUTO.activeSelf);
        Assert.True(GameScript_Lobby.instance.AUTO);
    }

    [Fact]
    public void ChangesAreSavedAndReadBackAndSavedToTheCloud()
    {
        // The snapshots are cleared so that the snapshot read below can only come from this test.
        PlayGameServices.snapshots.Clear();
        Data.GEM = 1000;
        Press("buy_auto");
        Press("free_get_gem");
        Restart();
        Assert.Equal(5, Data.GEM);
        Assert.True(Data.ITEM_BUY[0]);
        // The cloud copy has the auto item but GEM 0, which is the value after buy_auto, while the
        // local save keeps the later 5.
        GameData cloud = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(new MemoryStream(PlayGameServices.snapshots["GameData"]));
        Assert.True(cloud.ITEM_BUY[0]);
        Assert.Equal(0, cloud.GEM);
    }

    // ads and waits
    [Fact]
    public void BannerAtStartUntilAdsAreRemovedAndFullScreenAdAtStart()
    {
        // The full-screen ad and the banner appear at start until item 4 is paid. They come back
        // only once the data is reset.
        Assert.Contains("full-screen ad shown", Restart());
        Assert.Contains("banner removed", Pay(4));
        Assert.True(Shop.BTN_ONEBUY_1_BUYED.activeSelf);
        Assert.DoesNotContain("banner shown", Restart());
        Assert.DoesNotContain("full-screen ad shown", Restart());
        Singleton<DataManager>.Instance.gameData = new GameData();
        Singleton<DataManager>.Instance.SaveData();
        Assert.Contains("banner shown", Restart());
    }

    [Fact]
    public void RewardPopupThenVideoGives20GemsAndA900SecondWait()
    {
        // Popup 8 offers the video. Watching it closes the popup, adds 20 gems and starts slot 5's
        // 900 s wait.
        Press("to_admob_reward_popup");
        Assert.True(GameScript_Lobby.instance.UI_POPUP[8].activeSelf);
        Assert.Contains("reward video watched", Press("to_admob_reward"));
        Assert.False(GameScript_Lobby.instance.UI_POPUP[8].activeSelf);
        Assert.Equal(20, Data.GEM);
        Assert.Equal(900f, DataStreamManager.instance.TimeBuff[5]);
        Assert.True(Shop.BTN_FREE_WAIT[5].activeSelf);

        Data.INAPP[4] = 1; // ads removed: gems at once
        // No video line is printed, and GEM goes from 20 to 40.
        Assert.DoesNotContain("video", Press("to_admob_reward_popup"));
        Assert.Equal(40, Data.GEM);
        Assert.False(GameScript_Lobby.instance.UI_POPUP[8].activeSelf);
    }

    [Fact]
    public void VideoRewardsGiveGemsRedGemsPiecesAndStonesWith600SecondWaits()
    {
        // These four videos give 10 gems, 5 red gems, a piece draw of at least 2 pieces (the
        // smallest PIECE_NUMB) and STONE_NUMB[0] = 3 stones.
        Press("unityads_1");
        Press("unityads_2");
        Press("unityads_3");
        Press("unityads_4");
        Assert.Equal(10, Data.GEM);
        Assert.Equal(5, Data.RED_GEM);
        Assert.True(Sum(Data.Turret_Piece_Numb) >= 2);
        Assert.Equal(3, Sum(Data.material_etc, 25));
        // Slots 1 to 4 of the wait arrays belong to these four buttons.
        for (int i = 1; i <= 4; i++)
        {
            Assert.Equal(600f, DataStreamManager.instance.TimeBuff[i]);
            Assert.False(Shop.BTN_FREE[i].activeSelf);
        }
    }

    [Fact]
    public void FreeGemsWaitCountsDownAndTheButtonComesBack()
    {
        Press("free_get_gem");
        Assert.Equal(5, Data.GEM);
        Assert.False(Shop.BTN_FREE[0].activeSelf);
        // A wait that starts at 1200 s has 1199 s left after one second, which shows as 19:59.
        scene.Frame(1);
        Assert.Equal("19:59", Shop.Label_Free_Wait[0].text);
        // 1199 more seconds bring the wait to exactly 0. DataStreamManager.Update then sets
        // BuffBool again and the shop restores the button.
        scene.Frame(1199);
        Assert.True(Shop.BTN_FREE[0].activeSelf);
        Assert.False(Shop.BTN_FREE_WAIT[0].activeSelf);
    }

    // in-app purchases and goal packs
    [Fact]
    public void UnpaidPurchaseGrantsNothingAndCallbacksAreNoButtons()
    {
        // An unpaid purchase prints its sku as not paid. Pressing BuySuccess by name grants
        // nothing either.
        Assert.Contains("com.cymelix.gtr.gempack1 was not paid", Press("purchase_inapp", 0));
        Press("BuySuccess", 0);
        Assert.Equal(0, Data.GEM);
        Assert.Equal(0, Data.INAPP[0]);
    }

    [Fact]
    public void PaidGemPackAndPk5AddTheirGemsAndCount()
    {
        // Gem pack 0 gives 220 gems. Item 8 then adds 100 gems and 3 draw tickets.
        Pay(0);
        Assert.Equal(220, Data.GEM);
        Assert.Equal(1, Data.INAPP[0]);
        Pay(8);
        Assert.Equal(320, Data.GEM);
        Assert.Equal(3, Data.Gift[0]);
        Assert.True(Shop.BTN_ONEBUY_5_BUYED.activeSelf);
    }

    [Fact]
    public void GoalPackRewardsOnlyWithPk4()
    {
        // Level 5 is enough for pack 0, but the claim does nothing until item 7 is paid. After
        // that it gives 200 gems, 30 red gems and 30000 gold.
        Data.playerLevel = 5;
        Press("get_reward_goalpack", 0);
        Assert.Equal(0, Data.GEM);
        Assert.False(Data.GOALPACK_END[0]);

        Pay(7);
        Assert.True(Shop.BTN_GOALPACK_GET[0].activeSelf);
        Assert.Equal(1f, Shop.SPRITE_BTN_GOALPACK_GET[0].alpha);
        Press("get_reward_goalpack", 0);
        Assert.Equal(200, Data.GEM);
        Assert.Equal(30, Data.RED_GEM);
        Assert.Equal(30000, Data.GOLD);
        Assert.True(Data.GOALPACK_END[0]);
        Assert.True(Shop.BTN_GOALPACK_GET_END[0].activeSelf);
    }

    // draws
    [Fact]
    public void TurretDrawsFillEmptySlotsAndTheBookAndCharge()
    {
        // A gift draw, a 300-gem draw and a 2700-gem tenfold draw fill 12 slots for exactly 3000
        // gems, and each drawn turret is marked in the book.
        Data.Gift[0] = 1;
        Data.GEM = 300 + 2700;
        Press("buy_turret_by_giftbox");
        Press("buy_turret_by_gem");
        Press("buy_turret_by_gem10x");
        Assert.Equal(0, Data.Gift[0]);
        Assert.Equal(0, Data.GEM);
        Assert.Equal(12, Turrets());
        Assert.All(Data.Inven_Turret_Index.Take(12), i => Assert.True(Data.Turret_Book[i]));
    }

    [Fact]
    public void FullInventoryWarnsAndChargesNothing()
    {
        // 21 of 30 slots filled leaves 9 free, one short of the 10 that Bool_Can_Get_Turret_10x
        // needs. Two more filled leave 7, still short.
        Array.Fill(Data.Inven_Turret_Index, 0, 0, 21);
        Data.GEM = 3000;
        Data.Gift[0] = 1;
        Assert.Contains("inventory is full", Press("buy_turret_by_gem10x"));
        Assert.Equal(3000, Data.GEM);
        Data.Inven_Turret_Index[21] = 0;
        Data.Inven_Turret_Index[22] = 0;
        Press("buy_turret_by_gem10x");
        Assert.Equal(3000, Data.GEM);
        // With no free slot, the single and gift draws are refused as well.
        Array.Fill(Data.Inven_Turret_Index, 0);
        Press("buy_turret_by_gem");
        Press("buy_turret_by_giftbox");
        Assert.Equal(3000, Data.GEM);
        Assert.Equal(1, Data.Gift[0]);
    }

    [Fact]
    public void StarsDrawTurretsOfThatStar()
    {
        // Fifty draws per star check that only turrets of that star come back.
        for (int star = 0; star < 3; star++)
        {
            for (int i = 0; i < 50; i++)
            {
                Assert.Equal(star, DataBaseScript.TURRET_STAR[DataBaseScript.instance.Get_Index_Turret_By_Star(star)]);
            }
        }
    }

    [Fact]
    public void PiecesCostTheStarsStones()
    {
        // A star-2 piece draw costs NEED_MATERIAL[2], 30 of stone 27. With no stones nothing
        // happens. With exactly 30, stone 27 falls to 0 and one star-2 turret gets PIECE_NUMB[2] =
        // 2 pieces.
        Press("buy_piece_turret", 2);
        Assert.Equal(0, Sum(Data.Turret_Piece_Numb));
        Data.material_etc[27] = 30;
        Press("buy_piece_turret", 2);
        Assert.Equal(0, Data.material_etc[27]);
        int turret = Array.FindIndex(Data.Turret_Piece_Numb, n => n > 0);
        Assert.Equal(2, Data.Turret_Piece_Numb[turret]);
        Assert.Equal(2, DataBaseScript.TURRET_STAR[turret]);
    }

    [Fact]
    public void StonesForGems()
    {
        // 60 stones at STONE_NUMB[1] = 5 each means 12 gem draws: one from the 30-gem press and
        // eleven from the 300-gem press. At 0 gems, a further press adds nothing.
        Data.GEM = 30 + 300;
        Press("buy_stone_by_gem");
        Press("buy_stone_by_gem10");
        Assert.Equal(0, Data.GEM);
        Assert.Equal(12 * 5, Sum(Data.material_etc, 25));
        Press("buy_stone_by_gem");
        Assert.Equal(12 * 5, Sum(Data.material_etc, 25));
    }

    [Fact]
    public void TicketsRefillToTheMaximumOnlyWhenNotFull()
    {
        // Refilling both kinds of ticket from 0 to MAX_TICKET's 5 and 3 costs 100 gems. Once both
        // are full, pressing again costs nothing.
        Data.GEM = 150;
        Press("buy_ticket_def");
        Press("buy_ticket_br");
        Assert.Equal(5, Data.DefTicket);
        Assert.Equal(3, Data.RaidTicket);
        Assert.Equal(50, Data.GEM);
        Press("buy_ticket_def");
        Press("buy_ticket_br");
        Assert.Equal(50, Data.GEM);
    }

    [Fact]
    public void AutoBattleFor1000Gems()
    {
        // 999 is one gem short of the 1000-gem price.
        Data.GEM = 999;
        Press("buy_auto");
        Assert.False(Data.ITEM_BUY[0]);
        Data.GEM = 1000;
        Press("buy_auto");
        Assert.Equal(0, Data.GEM);
        Assert.True(Shop.BTN_AUTO.activeSelf);
        Assert.True(Shop.BTN_ITEM_P_BUYED.activeSelf);
        Assert.True(GameScript_Lobby.instance.AUTO);
    }

    // check-in
    [Fact]
    public void CheckInOnceADayOnlyAfterPk5()
    {
        // Without item 8 nothing is given. After paying, the first check-in adds day 1's 100 gems
        // to the pack's 100. The second check-in on the same day is refused by Can_Get's date
        // check.
        Press("get_check_in");
        Assert.Equal(0, Data.Day_7);
        Pay(8);
        Press("get_check_in");
        Press("get_check_in");
        Assert.Equal(200, Data.GEM);
        Assert.True(Check_7.instance.DAY_GET[0].activeSelf);
        Assert.False(Check_7.instance.DAY_CAN_GET[1].activeSelf);
        // With yesterday as the last date, Can_Get is true again after the restart. Day index 1
        // lights up, and claiming it gives 200 red gems and brings Day_7 to 2.
        Data.Day_7_Date = DateTime.Today.AddDays(-1);
        Singleton<DataManager>.Instance.SaveData();
        Restart();
        Assert.True(Check_7.instance.DAY_CAN_GET[1].activeSelf);
        Press("get_check_in");
        Assert.Equal(200, Data.RED_GEM);
        Assert.Equal(2, Data.Day_7);
    }
}
