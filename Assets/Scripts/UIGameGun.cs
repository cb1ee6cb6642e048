using UnityEngine;

/// <summary>
/// The game screen's gun display.
/// </summary>
public class UIGameGun : MonoBehaviour
{
}
