using UnityEngine;

/// <summary>
/// What an endless level brings beyond the enemies its time budget counts: a chest with an item
/// that replaces an equipped one, and the Sekiro mini boss.
/// </summary>
public class NotCalculateThingCtrl
{
    public Item ItemInChest;

    protected bool _createChest;
    protected bool _releaseSekiro;

    public bool ShouldCreateChest()
    {
        return _createChest;
    }

    public bool ShouldReleaseSekiro()
    {
        return _releaseSekiro;
    }
}
