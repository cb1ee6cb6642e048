using UnityEngine;

/// <summary>
/// The equip scene's controller: learns of each holster bought.
/// </summary>
public class EquipSceneController : MonoBehaviour
{
    // 购买的枪套数
    public int m_qts_count = 0;

    public void QTSCallBack(int price)
    {
        m_qts_count++;
        Debug.Log("QTSCallBack: holster bought for " + price + ", holsters bought: " + m_qts_count);
    }
}
