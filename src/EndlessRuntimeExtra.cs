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

    /// <summary>
    /// The next level's waves are built around these kinds (worms, jumpers, burrowers, smoke,
    /// racers, mothers). They hold for one level: the mode clears them once it is built.
    /// </summary>
    public bool NextWaveWormDisaster;
    public bool NextWaveJumper;
    public bool NextWaveUnderground;
    public bool NextWaveSmoke;
    public bool NextWaveRacing;
    public bool NextWaveMothers;

    /// <summary>
    /// A share (0.2 is 20 %) taken from or added to the next level's enemy budget.
    /// </summary>
    public float NextLevelReduceEnemyRate;
    public float NextLevelIncreaseEnemyRate;

    /// <summary>
    /// Clears the modifiers that last one level.
    /// </summary>
    public void ClearNextLevelModifiers()
    {
        NextWaveWormDisaster = false;
        NextWaveJumper = false;
        NextWaveUnderground = false;
        NextWaveSmoke = false;
        NextWaveRacing = false;
        NextWaveMothers = false;
        NextLevelReduceEnemyRate = 0f;
        NextLevelIncreaseEnemyRate = 0f;
    }
}
