// The example: does Unity's part for the game's scripts and the SDK, and no more. It builds the objects
// that the scripts find, at the paths in their Find calls, adds the scripts as a scene would, runs
// frames, presses what NGUI buttons would press, and prints what a player would see (lines "==>").
using System;
using System.Threading;
using jp.co.mti.gaia.android.sdk.unity;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // 游戏服务器 and the game's login
        GameServer server = new GameServer(GameServer.FreePort());
        // ServerUrl is static and read on every Post, so setting it before any scene runs sends
        // each ApiRequest subclass, such as addUserGmRm, to this server's loopback port.
        ApiRequest.ServerUrl = server.Url;
        UserDataManager.GetInstance().UserID = "player001";
        UserDataManager.GetInstance().RealMoney = 5000;
        GameDataManager.GetInstance().MembershipFlag = true;

        Scene.Add("GaiaManager").AddComponent<GaiaManager>();

        // 读取画面
        BlackTextChange tip = AddLoadingTip();
        Scene.Frame();
        Show("Loading tip: " + tip.Lable_Text1.text.Trim() + " [sprite " + tip.pic_01.spriteName + "]");

        // 关卡
        Scene.Load();
        AddStage(101);
        Scene.Frame();
        Texture texture = GameObject.Find("Stage/map001_ship_alpha").GetComponent<Renderer>().material.GetTexture("_MainTex");
        Show("Stage 101: Stage/map001_ship_alpha's material has the texture " + texture);

        // 炸弹: the free bomb, then the paid refill, left unpaid
        Scene.Load();
        AddGameScene();
        // Game2DController fills m_bomb_ctrl and m_help_window only in Start, so the clicks below
        // need Start to have run; this frame comes before the first SendMessage for that reason.
        Scene.Frame();
        GameObject gameSystem = GameObject.Find("GameSystem");
        GameObject bombIcon = GameObject.Find("BomIcon_Anchor/Help");
        BombController bombs = GameObject.Find("Bomb").GetComponent<BombController>();
        GunController gun = GameObject.Find("GunController").GetComponent<GunController>();
        UILabel helpLabel = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Label_Text1").GetComponent<UILabel>();
        // BombController starts at m_bomb_count 1, so this first click takes the count from 1 to 0
        // and returns before any window is shown.
        gameSystem.SendMessage("ClickHelpPanel", bombIcon);
        Show("Bomb icon clicked: bombs left " + bombs.m_bomb_count);
        // With the count now 0, ClickHelpPanel sets bomb to true and calls UpHelpSubWindow instead
        // of using a bomb.
        gameSystem.SendMessage("ClickHelpPanel", bombIcon);
        Show("Bomb icon clicked again: \"" + helpLabel.text + "\", timeScale " + Time.timeScale + ", gun on " + gun.m_enable_gun);
        // Nothing here calls SetPayResult, so GaiaUnityActivity.CheckIsPaySuccess answers 0 after
        // a PaymentManager call and 3 before one, never 1.
        gameSystem.SendMessage("PaySuccess");
        Scene.Frame();
        Show("Yes pressed: \"" + helpLabel.text + "\"");
        gameSystem.SendMessage("DownHelpSubWindow");
        Show("OK pressed: timeScale " + Time.timeScale + ", gun on " + gun.m_enable_gun + ", bombs left " + bombs.m_bomb_count);

        // 枪套: a holster bought for 1000
        Scene.Load();
        EquipSubWindow window = AddEquipScene();
        Scene.Frame();
        EquipSceneController controller = GameObject.Find("System/Scene").GetComponent<EquipSceneController>();
        // Disables the two colliders that AddEquipScene put into m_buttons, Btn_Holster and
        // Btn_Back; with an empty m_buttons the loop would do nothing.
        GameObject.Find("System/Scene").GetComponent<UIEquip>().SetButtonCollision(false);
        window.UpWindow(2, 1000);
        Show("Holster window: \"" + GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Label_Text1").GetComponent<UILabel>().text.Trim() + "\", balance " + UserDataManager.GetInstance().RealMoney);
        window.gameObject.SendMessage("YesButton");
        // RunFrames gives up after 500 frames and its result is not checked, so if QTSCallBack
        // never runs, the next line prints 0 holsters bought; the controller is new, so the count
        // starts at 0.
        RunFrames(() => controller.m_qts_count > 0);
        Show("Yes pressed: balance " + UserDataManager.GetInstance().RealMoney + ", console shows " + GameObject.Find("2D/Console/Label_RealMoney").GetComponent<UILabel>().text + ", holsters bought " + controller.m_qts_count);
        // Each entry is the request path, a space and the body, which ApiRequest.Post makes by
        // serializing its fields dictionary as one JSON object.
        foreach (string request in server.mRequests)
        {
            Show("The game server received: " + request);
        }
        // Closing the listener makes the pending GetContextAsync throw, which ends GameServer's
        // Listen loop; requests made after this get no answer.
        server.Stop();

        // 平台
        Show("Gaia.GetVersion(): " + Gaia.GetVersion());
        Gaia.SetCallback(new CoinCallback());
        Show("Gaia.Async.GetCoin(): " + Gaia.Async.GetCoin() + ", the SDK received " + GaiaUnityActivity.sInstance.mCalls[GaiaUnityActivity.sInstance.mCalls.Count - 1]);
        // Answer finds the object named in the last SetCallbackObjectName call and sends it this
        // JSON as the GaiaCallback message.
        GaiaUnityActivity.sInstance.Answer("{\"ApiName\":\"GetCoin\",\"Status\":\"OK\",\"HttpStatus\":200,\"Coin\":120}");
        Scene.Clear();
    }

    /// <summary>A platform answer's handler, as a game writes one.</summary>
    class CoinCallback : GaiaCallback
    {
        protected override void GetCoin(Result_GetCoin iResult)
        {
            Show("GetCoin answered: result " + iResult.GetResult() + ", coins " + iResult.GetCoin());
        }
    }

    static void Show(string text)
    {
        Console.WriteLine("==> " + text.Replace("\n", " "));
    }

    /// <summary>Runs frames until the condition holds, for five seconds at the most.</summary>
    public static bool RunFrames(Func<bool> until)
    {
        // The condition is checked before each frame, and 500 frames with a 10 ms sleep each give
        // the five-second limit, plus the frames' own time.
        for (int frame = 0; frame < 500 && !until(); frame++)
        {
            Scene.Frame();
            Thread.Sleep(10);
        }
        // Checked once more so that a condition which became true during the last allowed frame
        // still counts as met.
        return until();
    }

    public static BlackTextChange AddLoadingTip()
    {
        BlackTextChange tip = Scene.Add("BlackIn").AddComponent<BlackTextChange>();
        tip.Lable_Text1 = Scene.Add("BlackIn/Lable_Text1").AddComponent<UILabel>();
        tip.pic_01 = Scene.Add("BlackIn/pic_01").AddComponent<UISprite>();
        return tip;
    }

    public static StageTextureAdd AddStage(int stageTag)
    {
        foreach (string map in new[] { "map100_arena_alpha", "map101_arenaBird_alpha", "map001_ship_alpha", "map002_insideShip_alpha", "map004_town_alpha",
                                       "map005_townAlley_alpha", "map006_town_alpha", "map012_smallBay_alpha", "map009_bigTree_alpha" })
        {
            Scene.Add("Stage/" + map).AddComponent<Renderer>();
        }
        StageTextureAdd stage = Scene.Add("Stage").AddComponent<StageTextureAdd>();
        // stageTag is set only after AddComponent returns, so any code in StageTextureAdd that
        // reads it has to run later, as in the frame Main runs before reading the
        // map001_ship_alpha texture.
        stage.stageTag = stageTag;
        return stage;
    }

    /// <summary>The game screen, with HelpSubWindow on "GameSystem".</summary>
    public static HelpSubWindow AddGameScene()
    {
        Scene.Add("Player").AddComponent<PlayerController>();
        Scene.Add("GunController").AddComponent<GunController>();
        // Game2DController.Start finds this object by the name "Bomb" and takes its
        // BombController, so the name and the component must match.
        Scene.Add("Bomb").AddComponent<BombController>();
        Scene.Add("BomIcon_Anchor/Help");
        AddSubWindow("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel");
        Scene.Add("Pause/Pause_Anchor/Pause_Panel").AddComponent<UIPanel>();
        Scene.Add("Pause/Pause_Anchor/Play_Panel").AddComponent<UIPanel>();
        Scene.Add("Pause/Pause_Anchor/Play_Panel/Btn_Pause").AddComponent<BoxCollider>();
        Scene.Add("Pause/Pause_Anchor/Pause_Panel/Btn_Play").AddComponent<BoxCollider>();
        GameObject gameSystem = Scene.Add("GameSystem");
        gameSystem.AddComponent<UIGameGun>();
        gameSystem.AddComponent<Game2DController>();
        // Game2DController.Start gets HelpSubWindow from its own GameObject, so both must sit on
        // GameSystem.
        return gameSystem.AddComponent<HelpSubWindow>();
    }

    /// <summary>The equip screen, with its three components on "System/Scene".</summary>
    public static EquipSubWindow AddEquipScene()
    {
        GameObject system = Scene.Add("System/Scene");
        system.AddComponent<EquipSceneController>();
        system.AddComponent<UIEquip>().m_buttons = new[] { Scene.Add("2D/Equip/Btn_Holster").AddComponent<BoxCollider>(), Scene.Add("2D/Equip/Btn_Back").AddComponent<BoxCollider>() };
        // SetRealMoney writes money.ToString() into this label, which Main reads back through
        // 2D/Console/Label_RealMoney after the purchase.
        system.AddComponent<UIConsoleEquip>().m_real_money_label = Scene.Add("2D/Console/Label_RealMoney").AddComponent<UILabel>();
        AddSubWindow("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel");
        return Scene.Add("2D/_SubWindow_Big").AddComponent<EquipSubWindow>();
    }

    static void AddSubWindow(string panel)
    {
        // Both scenes share this layout and differ only in the prefix, so the game screen's
        // Label_Text1 is found without the "2D/" that the equip screen's path needs.
        Scene.Add(panel + "/window").AddComponent<UIPanel>();
        Scene.Add(panel + "/SubWindow_Back").AddComponent<UISlicedSprite>();
        foreach (string button in new[] { "Btn_Yes", "Btn_No", "Btn_Ok" })
        {
            Scene.Add(panel + "/window/" + button).AddComponent<BoxCollider>();
            Scene.Add(panel + "/window/" + button + "/Background").AddComponent<UISprite>();
        }
        Scene.Add(panel + "/window/Label_Text1").AddComponent<UILabel>();
    }
}
