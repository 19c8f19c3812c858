// The host's part: builds the lobby scene as Unity loads it (objects, components, inspector fields), calls
// every Awake, then every Start; runs frames and presses buttons. Shared with the tests.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keeps the scene's scripts and drives them by reflection. Load wires their fields and runs Awake
/// and then Start on all of them, Frame runs Update, and Press forwards a button to the script that
/// handles it.
/// </summary>
public class LobbyScene
{
    // what a player can press; the store's and the ads' callbacks are not buttons
    static readonly string[] BUTTONS = { "purchase_inapp", "to_admob_reward_popup", "to_admob_reward", "unityads_1", "unityads_2", "unityads_3", "unityads_4",
        "free_get_gem", "buy_turret_by_giftbox", "buy_turret_by_gem", "buy_turret_by_gem10x", "buy_piece_turret", "buy_stone_by_gem", "buy_stone_by_gem10",
        "buy_ticket_def", "buy_ticket_br", "buy_auto", "torestore", "get_reward_goalpack", "get_check_in" };

    /// <summary>
    /// Call visits the scripts in this order. Every Awake finishes before any Start, so Start code
    /// can use the static instance fields set in Awake.
    /// </summary>
    private MonoBehaviour[] components;

    public static LobbyScene Load()
    {
        // The next Instance read builds a new DataManager from the file on disk, so no state
        // carries over from an earlier scene in the same process.
        Singleton<DataManager>.Instance = null; // the game starts: saved data is read again

        GameScript_Lobby lobby = new GameScript_Lobby();
        // Nine popups, indexed by UI_STATE_OPEN; SetUI skips index 0, so 0 means no popup is open.
        lobby.UI_POPUP = Objects("popup", 9);
        lobby.Label_Gem = new UILabel { name = "gem" };
        lobby.Label_RedGem = new UILabel { name = "red gem" };
        lobby.Label_Gold = new UILabel { name = "gold" };

        EffectManager effect = new EffectManager();
        effect.Label_Message = new UILabel { name = "message" };
        // The names follow EffectManager's indexes: 1 is the success sound and 2 is the fail
        // sound.
        effect.AUDIO = new AudioSource[] { new AudioSource { name = "click" }, new AudioSource { name = "success" }, new AudioSource { name = "fail" } };

        UIEF_W_Script uiEffect = new UIEF_W_Script();
        uiEffect.UI_EFFECT = Objects("effect", 1);

        Shop_Script shop = new Shop_Script();
        // Five goal levels, matching the five goal-pack button arrays and the five GOALPACK_END
        // flags.
        shop.GOAL_LV = new int[] { 5, 10, 15, 20, 25 };
        shop.BTN_ONEBUY_1 = new GameObject("pk1");
        shop.BTN_ONEBUY_2 = new GameObject("pk2");
        shop.BTN_ONEBUY_3 = new GameObject("pk3");
        shop.BTN_ONEBUY_4 = new GameObject("pk4");
        shop.BTN_ONEBUY_5 = new GameObject("pk5");
        shop.BTN_ONEBUY_1_BUYED = new GameObject("pk1 bought");
        shop.BTN_ONEBUY_2_BUYED = new GameObject("pk2 bought");
        shop.BTN_ONEBUY_3_BUYED = new GameObject("pk3 bought");
        shop.BTN_ONEBUY_4_BUYED = new GameObject("pk4 bought");
        shop.BTN_ONEBUY_5_BUYED = new GameObject("pk5 bought");
        shop.BTN_GOALPACK_GET = Objects("goal pack", 5);
        // One sprite per goal-pack button, named after it, so the two arrays line up by index.
        shop.SPRITE_BTN_GOALPACK_GET = Array.ConvertAll(shop.BTN_GOALPACK_GET, button => new UISprite { name = button.name });
        shop.BTN_GOALPACK_GET_END = Objects("goal pack claimed", 5);
        shop.BTN_GOALPACK_LOCKED = Objects("goal pack locked", 5);
        // Six free buttons and six wait buttons, matching the six timer slots in
        // DataStreamManager.
        shop.BTN_FREE = Objects("free", 6);
        shop.BTN_FREE_WAIT = Objects("wait", 6);
        shop.Label_Free_Wait = Array.ConvertAll(shop.BTN_FREE_WAIT, button => new UILabel { name = button.name });
        shop.BTN_ITEM_P = new GameObject("auto battle");
        shop.BTN_ITEM_P_BUYED = new GameObject("auto battle bought");
        shop.BTN_AUTO = new GameObject("auto");

        Check_7 check = new Check_7();
        // Seven of each, because SetUI_CheckIn indexes 0 to 6 of both arrays.
        check.DAY_GET = Objects("check-in claimed", 7);
        check.DAY_CAN_GET = Objects("check-in today", 7);

        LobbyScene scene = new LobbyScene();
        // Shop_Script and Check_7 come last, but since every Awake runs before any Start, each
        // Start can still reach every instance.
        scene.components = new MonoBehaviour[] { lobby, effect, uiEffect, new DataStreamManager(), new DataBaseScript(), new FullAD_Ingame(),
            new UnityAds_GTR(), new Admob_Video(), new Admob_Main(), new Admob_View(), shop, check };
        scene.Call("Awake");
        scene.Call("Start");
        return scene;
    }

    /// <summary>
    /// Names the objects "name 0", "name 1" and so on; for example Objects("free", 2) gives "free
    /// 0" and "free 1", the names that SetActive prints.
    /// </summary>
    static GameObject[] Objects(string name, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = new GameObject(name + " " + i);
        }
        return objects;
    }

    /// <summary>
    /// Finds the method on each script's runtime type, public or not, and invokes it with no
    /// arguments. Scripts without it are skipped through the null check, so a missing Update is not
    /// an error.
    /// </summary>
    void Call(string message)
    {
        foreach (MonoBehaviour component in components)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    /// <summary>
    /// Every Update reads this frame length; for example Frame(2.5f) takes 2.5 from each running
    /// timer in DataStreamManager.
    /// </summary>
    public void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        Call("Update");
    }

    /// <summary>
    /// Names outside BUTTONS are refused with a message, so store and ad callbacks can't be
    /// pressed. get_check_in goes to Check_7 and every other button to Shop_Script, and SendMessage
    /// passes value only when the receiving method takes a parameter.
    /// </summary>
    public void Press(string button, object value)
    {
        if (Array.IndexOf(BUTTONS, button) < 0)
        {
            Console.WriteLine(button + " is not a button");
            return;
        }
        MonoBehaviour target = button == "get_check_in" ? Check_7.instance : Shop_Script.instance;
        target.SendMessage(button, value);
    }
}
