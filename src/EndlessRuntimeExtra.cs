using UnityEngine;

/// <summary>
/// The modifiers an endless run has picked up.
/// </summary>
public class EndlessRuntimeExtra
{
    /// <summary>
    /// Time runs at 1.4 while no time-stop panel is open.
    /// </summary>
    public bool TimeFaster;

    /// <summary>
    /// The light points away from the joystick.
    /// </summary>
    public bool ReverseAim;
}
