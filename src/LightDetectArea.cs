using UnityEngine;

/// <summary>
/// Marks the trigger area of the player's light: light-sensitive enemies react to it.
/// </summary>
public class LightDetectArea : MonoBehaviour
{
}
