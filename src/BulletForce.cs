using System;

/// <summary>
/// The push a bullet gives the enemy it hits.
/// </summary>
[Serializable]
public class BulletForce
{
    public float Force;
}
