using UnityEngine;

/// <summary>
/// Hands out indexes that tell one fired bullet from another.
/// </summary>
public static class IdxMgr
{
    private static int _bulletIdx;

    public static int GetNextBulletIdx()
    {
        _bulletIdx++;
        return _bulletIdx;
    }
}
