using UnityEngine;

/// <summary>
/// The equip screen: its buttons' colliders, filled by the scene.
/// </summary>
public class UIEquip : MonoBehaviour
{
    public BoxCollider[] m_buttons = new BoxCollider[0];

    public void SetButtonCollision(bool enable)
    {
        foreach (BoxCollider button in m_buttons)
        {
            button.enabled = enable;
        }
    }
}
