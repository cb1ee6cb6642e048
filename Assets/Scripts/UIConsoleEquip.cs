using UnityEngine;

/// <summary>
/// The equip screen's console: shows the balance of real money in its label, set by the scene.
/// </summary>
public class UIConsoleEquip : MonoBehaviour
{
    public UILabel m_real_money_label;

    public void SetRealMoney(int money)
    {
        m_real_money_label.text = money.ToString();
    }
}
