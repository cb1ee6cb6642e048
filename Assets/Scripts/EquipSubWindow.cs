/*
 * Runs a holster purchase dialog and the server steps that follow a Yes. UpWindow stores the price
 * and shows the dialog. YesButton hides the dialog and sets the state to GEIQIAN, and Update then
 * calls the handler for the current state every frame. GEIQIAN sends a real-money deduction. QIAN
 * waits for that deduction, lowers the local balance and sends the item grant. SUO waits for the
 * grant, calls QTSCallBack on the scene controller and returns to NONE. qtsPrice, set by UpWindow,
 * is read by every later step, and a step only advances while the membership flag is set.
 */
using UnityEngine;

public class EquipSubWindow : MonoBehaviour
{
    /// <summary>
    /// States of the purchase sequence. MAX only sizes the handler table and is not given a
    /// handler.
    /// </summary>
    public enum STATE
    {
        NONE,
        QIAN,
        GEIQIAN,
        SUO,
        MAX
    }

    //デリゲート
    delegate void UpdateMain();

    /// <summary>
    /// One handler per state, indexed by the state's integer value and filled in Awake.
    /// </summary>
    private UpdateMain[] updateMain;

    /// <summary>
    /// Starts as NONE (value 0), whose handler does nothing, so Update stays idle until YesButton
    /// changes it.
    /// </summary>
    private STATE state;

    // UIパネルのコンポーネント
    private UIPanel window;
    private UISlicedSprite subBack;
    private BoxCollider yesButton;
    private BoxCollider noButton;
    private BoxCollider okButton;
    private UISprite yesButtonUISprite;
    private UISprite noButtonUISprite;
    private UISprite okButtonUISprite;

    private bool setOk = false;            // 変更が完了したかのフラグ
    private UILabel uiLabel;               // ラベルのコンポーネント
    private UIEquip m_ui_equip;

    // コントローラスクリプト
    private EquipSceneController m_Equip_Scene_Controller;

    // 所需价格
    private int qtsPrice;

    private bool check = false;

    /// <summary>
    /// Prompts for the 500, 1000 and 2000 coin holsters, indexed through labelTextNum.
    /// </summary>
    private string[] labelText =
    {
        "\n\n使用500金币购买一个枪套！",
        "\n\n是否使用1000金币购买一个枪套？",
        "\n\n是否使用2000金币购买一个枪套？"
    };

    private enum labelTextNum
    {
        QTS1 = 0,
        QTS2,
        QTS3,
    };

	//--------------------api申请--------------------
	private addItem m_buy_api;
    // 玩家ID
	private string m_user_id;
    //-----------------------------------------------

    private GameObject m;



    //--------------------------------增加/消耗貨幣检查用API
    addUserGmRm m_add_money_api;
    debugResetGmRm m_reset_money_api;
    //--------------------------------







    UIConsoleEquip m_ui_console;



    /**=========================================================================
     *
     *
     *                         ------功能函数------
     *
     *
     *
     *=========================================================================*/
     #region UIのパネルの表示/非表示

     /**
      * 初始化工作
      */
	void Awake ()
	{
        // Sized by MAX, so slots 0 to 3 exist and each state below MAX gets a handler. Awake runs
        // before the first Update, so the table is ready in time.
        updateMain = new UpdateMain[(int)STATE.MAX];
        updateMain[(int)STATE.QIAN] = new UpdateMain (UpdateQian);
        updateMain[(int)STATE.GEIQIAN] = new UpdateMain (UpdateGeiQian);
        updateMain[(int)STATE.SUO] = new UpdateMain (UpdateSuo);
        updateMain[(int)STATE.NONE] = new UpdateMain (UpdateMax);
        
        Debug.Log ("0000000000000000000000000000000000000000000" + updateMain[(int)STATE.NONE]);
	}

    /**
     * 数据初始化
     */
    void Start ()
    {
        // The scene controller, equip UI and console all sit on System/Scene. The string form of
        // GetComponent with as leaves a field null if that component is absent.
        m_Equip_Scene_Controller = GameObject.Find ("System/Scene").GetComponent ("EquipSceneController") as EquipSceneController;
        m_ui_equip = GameObject.Find ("System/Scene").GetComponent ("UIEquip") as UIEquip;
        m_ui_console = GameObject.Find ("System/Scene").GetComponent ("UIConsoleEquip") as UIConsoleEquip;
		window = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window").GetComponent<UIPanel>();
		subBack = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/SubWindow_Back").GetComponent<UISlicedSprite>();
		yesButton = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Yes").GetComponent<BoxCollider>();
		noButton = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_No").GetComponent<BoxCollider>();
        okButton = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Ok").GetComponent<BoxCollider>();
		yesButtonUISprite = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Yes/Background").GetComponent<UISprite>();
		noButtonUISprite = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_No/Background").GetComponent<UISprite>();
        okButtonUISprite = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Ok/Background").GetComponent<UISprite>();
		uiLabel = GameObject.Find("2D/_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Label_Text1").GetComponent<UILabel>();

		//--------------------增加货币检查用API-----------
        m_user_id = UserDataManager.GetInstance ().UserID;


    }
    #endregion
    /* ======================================================================*/

    /**=========================================================================
     *
     *
     *                         ------状态更新------
     *
     *
     *
     *=========================================================================*/
    #region - 各状态的行动 -

    void Update()
    {
        // Calls the handler for the current state. A handler that changes state takes effect on
        // the next frame.
        updateMain[(int)state] ();
	}
    private void UpdateMax()
    {

    }

    /**
     * 枪套枪套
     */
    private void UpdateQian()
    {
        // Without the membership flag, nothing here runs and the state stays QIAN.
        if (GameDataManager.GetInstance().MembershipFlag)
        {
            //-------------------------------------------------------------------
            bool isComplete = false;

            // m_add_money_api is the deduction request created and sent in UpdateGeiQian, and this
            // waits until it reports done.
            if (m_add_money_api.isComplete())
            {
                Debug.Log("isComplete");
                isComplete = true;
            }

            if (isComplete)
            {
                // Lowers the local balance by the amount sent to the server, then shows the new
                // value on the console.
                UserDataManager.GetInstance().RealMoney -= qtsPrice;
                //-------------更新左下两个英镑币的数额---------------
                m_ui_console.SetRealMoney(UserDataManager.GetInstance().RealMoney);
                //-----------------------------------------------------
                m_buy_api = new addItem();
                // The price picks the item: 500 grants QTS001, 1000 grants QTS002 and 2000 grants
                // QTS003, each with type 8 and count 1. The state then moves to SUO to wait for
                // the grant.
                if (qtsPrice == 500)
                {
                    m_buy_api.request(m_user_id, 8, "QTS001", 1);
                    state = STATE.SUO;
                }
                else if (qtsPrice == 1000)
                {
                    m_buy_api.request(m_user_id, 8, "QTS002", 1);
                    state = STATE.SUO;
                }
                else if (qtsPrice == 2000)
                {
                    m_buy_api.request(m_user_id, 8, "QTS003", 1);
                    state = STATE.SUO;
                }
            }
            //------------------------------------------------------------------
        }
    }
    /**
     * 消耗货币
     */
    private void UpdateGeiQian()
    {
        if (GameDataManager.GetInstance().MembershipFlag)
        {
            //-------------------------------------------
            m_add_money_api = new addUserGmRm(); //----新建实例
            bool isComplete = false;
            if (m_add_money_api.isComplete())
            {
                isComplete = true;
            }
            if (isComplete)
            {
                // Builds the deduction with game money unchanged and a negative real-money amount,
                // so a price of 1000 sends -1000.
                addUserGmRm.requestData data = new addUserGmRm.requestData();
                data.userId = UserDataManager.GetInstance().UserID;
                data.gameMoney = 0;
                data.realMoney = -qtsPrice;
                m_add_money_api.request(data); //------申请

                // Moves to QIAN, which waits for this deduction to finish.
                state = STATE.QIAN;
            }
        }
    }

    /**
     * 枪套锁
     */
    private void UpdateSuo()
    {
        if (GameDataManager.GetInstance().MembershipFlag)
        {
            //-------------------------------------------------------------------
            bool isComplete = false;
            // Waits for the grant request sent in UpdateQian.
            if (m_buy_api.isComplete())
            {
                isComplete = true;
            }

            if (isComplete)
            {
                // Hands the price back to the scene controller, then NONE stops further work until
                // the next purchase.
                m_Equip_Scene_Controller.QTSCallBack(qtsPrice);
                state = STATE.NONE;
            }
            //------------------------------------------------------------------
        }
    }
    #endregion
    /* ======================================================================*/




    /**
     * 显示消费用窗体
     */
    public void UpWindow(int QTSnum, int price)
    {
        // Stored for the state handlers that run after YesButton.
        qtsPrice = price;

		window.enabled = true;
		subBack.enabled = true;

        // Yes and No are shown by default with OK hidden, and QTSnum 1 below swaps that.
        yesButton.enabled = true;
		yesButtonUISprite.enabled = true;

        noButton.enabled = true;
		noButtonUISprite.enabled = true;

        okButton.enabled = false;
        okButtonUISprite.enabled = false;

        // The 500 coin case shows only OK, so Yes and No are not available in this dialog.
        if (QTSnum == 1)
        {
            uiLabel.text = labelText[(int)labelTextNum.QTS1];
            yesButton.enabled = false;
            yesButtonUISprite.enabled = false;

            noButton.enabled = false;
            noButtonUISprite.enabled = false;

            okButton.enabled = true;
            okButtonUISprite.enabled = true;

        }
        else if (QTSnum == 2)
        {
            uiLabel.text = labelText[(int)labelTextNum.QTS2];
        }
        else if (QTSnum == 3)
        {
            uiLabel.text = labelText[(int)labelTextNum.QTS3];
        }
    }
    /**
     * 隐藏~~窗体
     */
    public void DownWindow()
    {
        // Hides every part of the dialog, whatever mix UpWindow showed.
        window.enabled = false;
        subBack.enabled = false;

        yesButton.enabled = false;
        yesButtonUISprite.enabled = false;

        noButton.enabled = false;
        noButtonUISprite.enabled = false;

        okButton.enabled = false;
        okButtonUISprite.enabled = false;

		// Turns the equip screen's buttons back on for input.
		m_ui_equip.SetButtonCollision (true);
    }

    /**
     * YESButton按下
     */
    public void YesButton()
    {
        // The state is set before hiding the dialog, so the deduction starts on the next Update.
        state = STATE.GEIQIAN;
        DownWindow();
    }


    /**
     * NOButton按下
     */
    public void NoButton()
    {
        DownWindow();
    }

}
