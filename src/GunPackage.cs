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

    /// <summary>
    /// Empties the item's slot; the gun goes back to its pool, and when it was in hand the other
    /// gun, or else the player's own, takes its place.
    /// </summary>
    public void TakeOffGun(WeaponItem item)
    {
        Gun gun = null;
        if (Slot0Item == item)
        {
            gun = Slot0;
            Slot0 = null;
            Slot0Item = null;
        }
        else if (Slot1Item == item)
        {
            gun = Slot1;
            Slot1 = null;
            Slot1Item = null;
        }
        if (gun == null)
        {
            return;
        }
        Player player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        if (player.CurrGun == gun)
        {
            player.CurrGun = Slot0 != null ? Slot0 : Slot1 != null ? Slot1 : player.OwnGun;
        }
        MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleCommon(gun.gameObject, "GunsPools");
    }
}
