/*
 * Tests the bomb refill on the game screen, driven the way its buttons would drive it. A first
 * click on the bomb icon uses the last bomb. A second click with none left pauses the game and
 * opens a window that asks for payment. The pay result, read on a later frame, decides the
 * window's text and buttons and what closing it does. Each test points ApiRequest at its own
 * GameServer, builds the manager and the game scene, and runs one frame so every component has had
 * Start; Dispose puts Time.timeScale back, since a test that fails while paused would leave it at
 * 0.
 */
using UnityEngine;
using Xunit;

public class BombTests : SceneTest
{
    /// <summary>
    /// Relative path: GameObject.Find matches the end of a path, so no root object is needed above
    /// _SubWindow_Big.
    /// </summary>
    const string Window = "_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window";

    /// <summary>
    /// mRequests on this server records what the game sends, which the refill tests check.
    /// </summary>
    readonly GameServer m_server = new GameServer(GameServer.FreePort());

    public BombTests()
    {
        ApiRequest.ServerUrl = m_server.Url;
        UserDataManager.GetInstance().UserID = "player001";
        // Added so that Gaia is initialised; SDK calls made before that do nothing, and the
        // payment call the refill test looks for in Native would never be recorded.
        Scene.Add("GaiaManager").AddComponent<GaiaManager>();
        Program.AddGameScene();
        Scene.Frame();
    }

    public override void Dispose()
    {
        base.Dispose();
        m_server.Stop();
        Time.timeScale = 1;
    }

    static BombController Bombs
    {
        get { return At<BombController>("Bomb"); }
    }

    static string Label
    {
        get { return At<UILabel>(Window + "/Label_Text1").text; }
    }

    /// <summary>Presses what an NGUI button on the game screen would press.</summary>
    static void Press(string handler, params object[] value)
    {
        // Scene.Send picks a method by name and argument count only, so a handler whose parameter
        // count differs from the values passed is skipped without any error.
        GameObject.Find("GameSystem").SendMessage(handler, value);
    }

    /// <summary>The bomb icon clicked twice, the second time with no bomb left, then Yes.</summary>
    static void PayForRefill()
    {
        Press("ClickHelpPanel", GameObject.Find("BomIcon_Anchor/Help"));
        // The first click uses the last bomb, so this second click is the one that opens the
        // payment window.
        Press("ClickHelpPanel", GameObject.Find("BomIcon_Anchor/Help"));
        Press("PaySuccess");
    }

    [Fact]
    public void PaidRefillRefillsAndUsesTheBombAndResumes()
    {
        // With a bomb left, the click uses it at once and the game keeps running.
        Press("ClickHelpPanel", GameObject.Find("BomIcon_Anchor/Help"));
        Assert.Equal(0, Bombs.m_bomb_count);
        Assert.Equal(1, Time.timeScale);
        // With no bomb, the window asks for payment, the game pauses at timeScale 0 and the gun is
        // off until the window closes.
        Press("ClickHelpPanel", GameObject.Find("BomIcon_Anchor/Help"));
        Assert.Equal("再次使用需要支付2.00元\n是否确认支付？", Label);
        Assert.Equal(0, Time.timeScale);
        Assert.False(At<GunController>("GunController").m_enable_gun);
        Assert.True(Bombs.bomb);

        Press("PaySuccess");
        Assert.Contains("PaymentManager(player001, PAY002)", Native.mCalls);
        // Result 1 is a paid result; the window reads it only on the next frame, hence Scene.Frame
        // before checking the label.
        Native.SetPayResult(1);
        Scene.Frame();
        Assert.Equal("购买成功\n立即使用！", Label);
        Assert.True(At<BoxCollider>(Window + "/Btn_Ok").enabled);
        Assert.False(At<BoxCollider>(Window + "/Btn_Yes").enabled);

        // Closing after a paid result refills to 1 and then uses that bomb straight away, so the
        // saved count and the count sent are both 0.
        string log = ConsoleOf(() => Press("DownHelpSubWindow"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(At<GunController>("GunController").m_enable_gun);
        Assert.Contains("bombs refilled to 1", log);
        Assert.Contains("bomb used, bombs left: 0", log);
        Assert.Equal(0, PlayerPrefs.GetInt("BombCount"));
        Assert.False(Bombs.bomb);
        // The addItem request arrives over the loopback after some frames, so the test polls for
        // it instead of checking at once.
        Assert.True(Program.RunFrames(() => m_server.mRequests.Count > 0));
        Assert.Equal("/addItem {\"userId\":\"player001\",\"itemType\":9,\"itemCode\":\"BOM00000\",\"count\":0}", m_server.mRequests[0]);
    }

    [Fact]
    public void UnpaidShowsTheFailureAndResumesWithNoRefill()
    {
        // No result is set, and after PaymentManager the native result reads 0, which the window
        // shows as a failure.
        PayForRefill();
        Scene.Frame();
        Assert.Equal("购买失败\n返回游戏！", Label);
        Assert.True(At<BoxCollider>(Window + "/Btn_Ok").enabled);
        Assert.False(At<BoxCollider>(Window + "/Btn_No").enabled);

        string log = ConsoleOf(() => Press("DownHelpSubWindow"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(At<UIPanel>(Window).enabled);
        Assert.DoesNotContain("refilled", log);
        Assert.Equal(0, Bombs.m_bomb_count);
        Assert.False(Bombs.bomb);
        // Twenty frames give a request time to arrive, so the empty list shows that none was sent,
        // not just that none had arrived yet.
        Frames();
        Assert.Empty(m_server.mRequests);
    }

    [Fact]
    public void WaitingHidesAllThreeButtons()
    {
        PayForRefill();
        // Result 2 means the payment is still in progress: the window waits and offers no button
        // at all.
        Native.SetPayResult(2);
        Scene.Frame();

        Assert.Equal("支付中，请等待......", Label);
        foreach (string button in new[] { "/Btn_Yes", "/Btn_No", "/Btn_Ok" })
        {
            Assert.False(At<BoxCollider>(Window + button).enabled);
            Assert.False(At<UISprite>(Window + button + "/Background").enabled);
        }
    }
}
