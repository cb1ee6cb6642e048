using UnityEngine;

/// <summary>
/// The game screen: the bomb icon's click uses a bomb, or offers the paid refill when none is left.
/// </summary>
public class Game2DController : MonoBehaviour
{
    private BombController m_bomb_ctrl;
    private HelpSubWindow m_help_window;

    void Start()
    {
        m_bomb_ctrl = GameObject.Find("Bomb").GetComponent<BombController>();
        m_help_window = gameObject.GetComponent<HelpSubWindow>();
    }

    /**
     * 炸弹图标按下
     */
    public void ClickHelpPanel(GameObject icon)
    {
        if (m_bomb_ctrl.m_bomb_count > 0)
        {
            m_bomb_ctrl.m_bomb_count--;
            Debug.Log("Game2DController: bomb used, bombs left: " + m_bomb_ctrl.m_bomb_count);
            return;
        }
        m_bomb_ctrl.bomb = true;
        m_help_window.UpHelpSubWindow();
    }
}
