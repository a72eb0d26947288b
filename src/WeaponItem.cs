using UnityEngine;

public class WeaponItem : Item
{
    /// <summary>
    /// The gun this item put in the player's gun package, or null when it is not there.
    /// </summary>
    public Gun GetGun()
    {
        GunPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage;
        int slot = package.FindGunSlotByItem(this);
        if (slot == 0)
        {
            return package.Slot0;
        }
        if (slot == 1)
        {
            return package.Slot1;
        }
        return null;
    }
}
