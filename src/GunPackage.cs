using UnityEngine;

/// <summary>
/// The player's two gun slots: each holds the gun and the item it came from.
/// </summary>
public class GunPackage
{
    public Gun Slot0;
    public WeaponItem Slot0Item;
    public Gun Slot1;
    public WeaponItem Slot1Item;

    /// <summary>
    /// The first slot without a gun, or -1 when both are full.
    /// </summary>
    public int GetFreeSlotIdx()
    {
        if (Slot0Item == null)
        {
            return 0;
        }
        if (Slot1Item == null)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// The slot that holds the item, or -1.
    /// </summary>
    public int FindGunSlotByItem(WeaponItem item)
    {
        if (Slot0Item == item)
        {
            return 0;
        }
        if (Slot1Item == item)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// The item of the gun that is not in the player's hands: the one a swap brings in.
    /// </summary>
    public WeaponItem GetCanSwitchWeaponItem()
    {
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun == Slot0)
        {
            return Slot1Item;
        }
        return Slot0Item;
    }
}
