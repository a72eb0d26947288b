using UnityEngine;

/// <summary>
/// Marks a picker entry that stays locked until Normal is passed once (HardDiffiicultyLock).
/// </summary>
public class UILockArea : MonoBehaviour
{
    public bool HasUnlocked()
    {
        return new HardDiffiicultyLock().HasUnlocked();
    }
}
