/*
 * Pauses the game behind a pay-to-reuse prompt, shows the payment result and applies it when the
 * prompt closes. UpHelpSubWindow shows the prompt, hides the pause controls, sets timeScale to 0
 * and disables the gun. PaySuccess starts payment through Gaia and sets setOk, after which Update
 * polls the payment status every frame and changes the label and buttons to match.
 * DownHelpSubWindow undoes the pause. If the status reads as success, it also resets the bomb,
 * triggers the help panel click and sends an item request, and then it clears setOk and the Gaia
 * flag.
 */
using UnityEngine;

public class HelpSubWindow : MonoBehaviour {

	Game2DController game2DController;
    private UIPanel window;               // UIパネルのコンポーネント
    private UISlicedSprite subBack;
    private BoxCollider yesButton;
    private BoxCollider noButton;
    private BoxCollider okButton;
    private UISprite yesButtonUISprite;
    private UISprite noButtonUISprite;
    private UISprite okButtonUISprite;

    private UIPanel pausePanel;
    private UIPanel playPanel;
    private BoxCollider pausePanelButton;
    private BoxCollider playPanelButton;

    private BombController bombController;

    private bool setOk = false;            // 変更が完了したかのフラグ
    private UILabel uiLabel;               // ラベルのコンポーネント
    private GunController gunController;   // コントローラスクリプト

	// 主人公的参照
	private PlayerController m_player_ctrl;
	// ui的参照
	private UIGameGun m_ui_gun;


    /// <summary>
    /// Texts for fail, success, waiting and the confirm prompt, in labelTextNum order.
    /// </summary>
    private string[] labelText =
    {
        "购买失败\n返回游戏！",
        "购买成功\n立即使用！",
        "支付中，请等待......",
        "再次使用需要支付2.00元\n是否确认支付？"
    };

    /// <summary>
    /// The first three values are compared directly with the integer CheckPay returns, so their
    /// order must match the status codes from Gaia.
    /// </summary>
    private enum labelTextNum
    {
        ZHI_FU_BU_CHENG_GONG = 0,
        ZHI_FU_CHENG_GONG,
        ZHI_FU_DENG_DAI,
        SHI_FOU_ZHI_FU
    };




	private GameObject m_bomb_icon;
	private UserDataManager m_userdata_manager;

	/**
	 * 初始化工作
	 */
	void Start ()
	{
		m_userdata_manager = UserDataManager.GetInstance();

		m_player_ctrl = GameObject.Find ("Player").GetComponent ("PlayerController") as PlayerController;
		m_ui_gun = GameObject.Find ("GameSystem").GetComponent ("UIGameGun") as UIGameGun;

		// Icon passed to ClickHelpPanel after a successful payment.
		m_bomb_icon = GameObject.Find ("BomIcon_Anchor/Help");

        gunController = GameObject.Find("GunController").GetComponent<GunController>();
		game2DController = GameObject.Find ("GameSystem").GetComponent<Game2DController>();

        // Every dialog part is found by its full path. If an object is missing, GameObject.Find
        // returns null and the GetComponent call on it throws.
        window = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window").GetComponent<UIPanel>();//パネルの
        subBack = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/SubWindow_Back").GetComponent<UISlicedSprite>();
        yesButton = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Yes").GetComponent<BoxCollider>();
        noButton = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_No").GetComponent<BoxCollider>();
        okButton = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Ok").GetComponent<BoxCollider>();
        yesButtonUISprite = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Yes/Background").GetComponent<UISprite>();
        noButtonUISprite = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_No/Background").GetComponent<UISprite>();
        okButtonUISprite = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Btn_Ok/Background").GetComponent<UISprite>();
        uiLabel = GameObject.Find("_SubWindow_Big/SubWindow_Big_Anchor/SubWindow_Big_Panel/window/Label_Text1").GetComponent<UILabel>();

        pausePanel = GameObject.Find("Pause/Pause_Anchor/Pause_Panel").GetComponent<UIPanel>();//panel加载
        playPanel = GameObject.Find("Pause/Pause_Anchor/Play_Panel").GetComponent<UIPanel>();
        pausePanelButton = GameObject.Find("Pause/Pause_Anchor/Play_Panel/Btn_Pause").GetComponent<BoxCollider>();
        playPanelButton = GameObject.Find("Pause/Pause_Anchor/Pause_Panel/Btn_Play").GetComponent<BoxCollider>();
        bombController = GameObject.Find("Bomb").GetComponent<BombController>();
    }
	

	/**
	 * マインループ
	 */
	void Update () {

		// Polls only after PaySuccess. Update still runs at timeScale 0, so the paused game keeps
		// checking.
		if(setOk == true)
		{

            switch (CheckPay())
            {
                // On failure only OK is shown, and the Gaia flag is reset straight away.
                case (int)labelTextNum.ZHI_FU_BU_CHENG_GONG:
                    yesButton.enabled = false;
                    noButton.enabled = false;
                    yesButtonUISprite.enabled = false;
                    noButtonUISprite.enabled = false;

                    okButton.enabled = true;
                    okButtonUISprite.enabled = true;

                    uiLabel.text = labelText[(int)labelTextNum.ZHI_FU_BU_CHENG_GONG];
                    Gaia.ReSetIsPaySuccessFlag();

                    break;
                case (int)labelTextNum.ZHI_FU_CHENG_GONG:
                    yesButton.enabled = false;
                    noButton.enabled = false;
                    yesButtonUISprite.enabled = false;
                    noButtonUISprite.enabled = false;

                    okButton.enabled = true;
                    okButtonUISprite.enabled = true;

                    uiLabel.text = labelText[(int)labelTextNum.ZHI_FU_CHENG_GONG];

                    // Marks a bought bomb. DownHelpSubWindow sets this back to 0 when it applies
                    // the payment.
                    PlayerPrefs.SetInt("BombCount", 1);

                    break;
                // While waiting, all three buttons are hidden, so no button is shown until the
                // status changes.
                case (int)labelTextNum.ZHI_FU_DENG_DAI:
                    yesButton.enabled = false;
                    noButton.enabled = false;
                    okButton.enabled = false;

                    yesButtonUISprite.enabled = false;
                    noButtonUISprite.enabled = false;
                    okButtonUISprite.enabled = false;

                    uiLabel.text = labelText[(int)labelTextNum.ZHI_FU_DENG_DAI];

                    break;
                // Any other status, including 3, leaves the dialog as it is.
                default:
                    break;
            }
		}
	}

    int CheckPay()
    {
        // The result is read as a labelTextNum value: 0 for fail, 1 for success and 2 for waiting.
        return Gaia.CheckIsPaySuccess();
    }

    /**
     * 隐藏窗体
     */
	public void DownHelpSubWindow()
    {
        // Restores the normal time scale that UpHelpSubWindow set to 0.
        Time.timeScale = 1; //游戏继续
        window.enabled = false;
        subBack.enabled = false;

        yesButton.enabled = false;
        noButton.enabled = false;
        okButton.enabled = false;

        yesButtonUISprite.enabled = false;
        noButtonUISprite.enabled = false;
        okButtonUISprite.enabled = false;

        pausePanel.enabled = true;
        playPanel.enabled = true;
        pausePanelButton.enabled = true;
        playPanelButton.enabled = true;

        gunController.SetEnableGun(true); //可按B键开枪

        //触发计费点:购买成功消费点的Api
        if (CheckPay() == (int)labelTextNum.ZHI_FU_CHENG_GONG)
        {
            // Runs only when the status still reads as success, which works because the Gaia flag
            // is reset after this block.
            bombController.Initialize(); //初始化
            game2DController.ClickHelpPanel(m_bomb_icon);

            PlayerPrefs.SetInt("BombCount", 0);

            //------------消费要道具的数量-----------------
            addItem addItemApi = new addItem();
            // Sends item BOM00000 with type 9 and count 0 for this user.
            addItemApi.request(m_userdata_manager.UserID, 9, "BOM00000", 0);
        }

        // Stops the polling in Update until the next PaySuccess.
        setOk = false;

        bombController.bomb = false;

        // Reset last, after the success check above has read the status.
        Gaia.ReSetIsPaySuccessFlag();
    }

    /**
     * 显示窗体
     */
	public void UpHelpSubWindow()
	{
        // Opens with the confirm prompt and Yes/No, and OK stays hidden until a result arrives.
        uiLabel.text = labelText[(int)labelTextNum.SHI_FOU_ZHI_FU];
		window.enabled = true;
		subBack.enabled = true;

        yesButton.enabled = true;
        noButton.enabled = true;
        okButton.enabled = false;

		yesButtonUISprite.enabled = true;
		noButtonUISprite.enabled = true;
        okButtonUISprite.enabled = false;

        pausePanel.enabled = false;
        playPanel.enabled = false;
        pausePanelButton.enabled = false;
        playPanelButton.enabled = false;

        // Freezes time-scaled gameplay while the dialog is open, and DownHelpSubWindow sets it
        // back to 1.
        Time.timeScale = 0;//游戏暂停

        gunController.SetEnableGun(false); //禁止开枪
	}

    /**
     * 消费成功
     */
    public void PaySuccess()
    {
        // Item type 2 selects the pay ID that is passed to PaymentManager with the user ID.
        string payId = Gaia.GetPayIdByItemType(2);
        Gaia.PaymentManager(m_userdata_manager.UserID, payId);
        // Turns on the status polling in Update.
        setOk = true;
    }

}
