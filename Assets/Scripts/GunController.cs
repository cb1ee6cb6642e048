using UnityEngine;

/// <summary>
/// The player's gun.
/// </summary>
public class GunController : MonoBehaviour
{
    // 可按B键开枪
    public bool m_enable_gun = true;

    public void SetEnableGun(bool enable)
    {
        m_enable_gun = enable;
    }
}
