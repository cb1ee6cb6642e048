using UnityEngine;

/// <summary>
/// The player character.
/// </summary>
public class PlayerController : MonoBehaviour
{
}
