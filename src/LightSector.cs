using UnityEngine;

/// <summary>
/// The player's beam of light; the joystick turns it.
/// </summary>
public class LightSector : MonoBehaviour
{
    public DynamicLight2D.DynamicLight TheLight;
}
