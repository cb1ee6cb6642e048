/*
 * Tests the holster purchase window of the equipment scene. UpWindow takes a mode and a price and
 * opens the window; Yes first spends the price from real money through the server and then adds
 * the holster, and No closes the window without a request. Setup gives the player 5000 real money
 * and turns MembershipFlag on, and the last test shows that a purchase waits while that flag is
 * off. The window object is kept from AddEquipScene so that tests can call its buttons directly.
 */
using UnityEngine;
using Xunit;

public class EquipTests : SceneTest
{
    /// <summary>
    /// Full path from the 2D root, unlike the game scene's window path.
    /// </summary>
    const string Window = "2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window";

    readonly GameServer m_server = new GameServer(GameServer.FreePort());
    readonly EquipSubWindow m_window;

    public EquipTests()
    {
        ApiRequest.ServerUrl = m_server.Url;
        UserDataManager.GetInstance().UserID = "player001";
        UserDataManager.GetInstance().RealMoney = 5000;
        GameDataManager.GetInstance().MembershipFlag = true;
        m_window = Program.AddEquipScene();
        Scene.Frame();
        // The scene's button colliders are turned off first, so the Btn_Holster checks show that
        // closing the window turns them back on.
        At<UIEquip>("System/Scene").SetButtonCollision(false);
    }

    public override void Dispose()
    {
        base.Dispose();
        m_server.Stop();
    }

    static EquipSceneController Controller
    {
        get { return At<EquipSceneController>("System/Scene"); }
    }

    [Fact]
    public void YesSpendsThePriceAndThenGivesTheHolster()
    {
        // Mode 2 asks a yes or no question with the price of 1000 in its text.
        m_window.UpWindow(2, 1000);
        Assert.Equal("\n\n是否使用1000金币购买一个枪套？", At<UILabel>(Window + "/Label_Text1").text);
        m_window.gameObject.SendMessage("YesButton");

        // Requests go to the server in order: the money change of -1000 first, then addItem with
        // count 1; the holster count rises only after both.
        Assert.True(Program.RunFrames(() => Controller.m_qts_count > 0));
        Assert.Equal(new[]
        {
            "/addUserGmRm {\"userId\":\"player001\",\"gameMoney\":0,\"realMoney\":-1000}",
            "/addItem {\"userId\":\"player001\",\"itemType\":8,\"itemCode\":\"QTS002\",\"count\":1}",
        }, m_server.mRequests);
        // 5000 at start minus the price of 1000.
        Assert.Equal(4000, UserDataManager.GetInstance().RealMoney);
        Assert.Equal("4000", At<UILabel>("2D/Console/Label_RealMoney").text);
        Assert.Equal(1, Controller.m_qts_count);
        Assert.True(At<BoxCollider>("2D/Equip/Btn_Holster").enabled);
        Assert.False(At<UIPanel>(Window).enabled);
    }

    [Fact]
    public void FirstHolsterWindowShowsOkOnly()
    {
        // Mode 1 shows only Ok, with both Yes and No hidden.
        m_window.UpWindow(1, 500);

        Assert.Equal("\n\n使用500金币购买一个枪套！", At<UILabel>(Window + "/Label_Text1").text);
        Assert.True(At<UIPanel>(Window).enabled);
        Assert.False(At<BoxCollider>(Window + "/Btn_Yes").enabled);
        Assert.False(At<UISprite>(Window + "/Btn_No/Background").enabled);
        Assert.True(At<BoxCollider>(Window + "/Btn_Ok").enabled);
        Assert.True(At<UISprite>(Window + "/Btn_Ok/Background").enabled);
    }

    [Fact]
    public void NoClosesTheWindowWithNoRequest()
    {
        m_window.UpWindow(3, 2000);
        // Frames runs long enough for a request to arrive, so the empty list means No sent none.
        m_window.gameObject.SendMessage("NoButton");
        Frames();

        Assert.False(At<UIPanel>(Window).enabled);
        Assert.True(At<BoxCollider>("2D/Equip/Btn_Holster").enabled);
        Assert.Empty(m_server.mRequests);
        Assert.Equal(5000, UserDataManager.GetInstance().RealMoney);
    }

    [Fact]
    public void PurchaseWaitsWhileMembershipFlagIsOff()
    {
        // While the flag is off, Yes is accepted but no request leaves, even after twenty frames.
        GameDataManager.GetInstance().MembershipFlag = false;
        m_window.UpWindow(2, 1000);
        m_window.YesButton();
        Frames();
        Assert.Empty(m_server.mRequests);

        // Turning the flag on lets the waiting purchase go ahead with no second press of Yes.
        GameDataManager.GetInstance().MembershipFlag = true;
        Assert.True(Program.RunFrames(() => Controller.m_qts_count > 0));
        Assert.Equal(4000, UserDataManager.GetInstance().RealMoney);
    }
}
