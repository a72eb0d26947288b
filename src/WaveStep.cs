using System;
using UnityEngine;

/// <summary>
/// One step of a wave: the spawner that the wave switches on when it starts.
/// </summary>
[Serializable]
public class WaveStep
{
    public GameObject Spawner;
}
