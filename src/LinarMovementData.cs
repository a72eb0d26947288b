using System;
using UnityEngine;

/// <summary>
/// A straight move: the direction in the wrap's space and the speed in units a second.
/// </summary>
[Serializable]
public class LinarMovementData
{
    public Vector2 Direction = new Vector2(0f, -1f);

    public float VelocityValue = 1f;
}
