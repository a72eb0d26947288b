using UnityEngine;

/// <summary>
/// Hands out indexes that tell one fired bullet, or one monster, from another.
/// </summary>
public static class IdxMgr
{
    private static int _bulletIdx;

    private static int _monsterIdx;

    public static int GetNextBulletIdx()
    {
        _bulletIdx++;
        return _bulletIdx;
    }

    public static int GetNextMonsterIdx()
    {
        _monsterIdx++;
        return _monsterIdx;
    }
}
