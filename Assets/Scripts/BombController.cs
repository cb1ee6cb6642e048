using UnityEngine;

/// <summary>
/// The player's bombs: one to start with; more only through the paid refill.
/// </summary>
public class BombController : MonoBehaviour
{
    // 付费补充炸弹中
    public bool bomb = false;

    // 剩余炸弹数
    public int m_bomb_count = 1;

    /**
     * 付费补充: the count becomes the BombCount paid for
     */
    public void Initialize()
    {
        m_bomb_count = PlayerPrefs.GetInt("BombCount");
        Debug.Log("BombController: bombs refilled to " + m_bomb_count);
    }
}
