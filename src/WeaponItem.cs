using UnityEngine;

public class WeaponItem : Item
{
    public enum EGunFireType
    {
        Normal,
        TypeForSkillTurret,
    }

    protected int _upgradeLv;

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

    public int GetUpgradeLv()
    {
        return _upgradeLv;
    }

    public void SetUpgradeLv(int lv)
    {
        _upgradeLv = lv;
    }

    /// <summary>
    /// The gun's pool name: the class name without "WI", e.g. "GunsPools/MachineGunPool".
    /// </summary>
    public string GetGunName()
    {
        return GetType().Name.Substring(2);
    }

    /// <summary>
    /// Equips the gun, at the item's upgrade level, into the first free slot, beside the gun in
    /// hand.
    /// </summary>
    public override void RunEffect()
    {
        base.RunEffect();
        Player player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        int slot = player.GunPackage.GetFreeSlotIdx();
        if (slot < 0)
        {
            return;
        }
        Gun gun = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetGunByName("GunsPools", GetGunName(), player.transform);
        gun.UpgradeLevel = _upgradeLv;
        if (slot == 0)
        {
            player.GunPackage.Slot0 = gun;
            player.GunPackage.Slot0Item = this;
        }
        else
        {
            player.GunPackage.Slot1 = gun;
            player.GunPackage.Slot1Item = this;
        }
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshFireAndSwitch();
    }
}
