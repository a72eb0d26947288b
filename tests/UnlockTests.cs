/*
 * Checks how mission progress, lock saves and localization drive unlocks. Saving a new highest
 * completed mission and raising MissionComplete is expected to unlock items, fill the equipment
 * slots and show an unlock tip. Each lock is kept in GameSave under a prefix plus its type name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnlockTests : Play
{
    private static string Tip()
    {
        return UICanvas.Instance.UnlockTips.TxtTip.text;
    }

    [Fact]
    public void MissionCompleteUnlocksByTheHighestCompletedMission()
    {
        GameSave.SetInt("MissionMaxCompletedLevel", 3);
        GameEventDealer.DealEvent(GameEventsDef.EEvent.MissionComplete);
        Assert.True(new MachineGunLock().HasUnlocked());
        Assert.False(new SkillFlareLock().HasUnlocked());
        // The first unlock also equips the new gun in slot 0 and the rifle in slot 1.
        Assert.Equal("WIMachineGun", GuardPlayerEquipment.WeaponSlot0);
        Assert.Equal("WIRifleGun", GuardPlayerEquipment.WeaponSlot1);
        Assert.True(UICanvas.Instance.UnlockTips.gameObject.activeSelf);
        Assert.Equal("Machine Gun", Tip());

        GameSave.SetInt("MissionMaxCompletedLevel", 6);
        GuardPlayerEquipment.WeaponSlot0 = "WIRifleGun";
        GameEventDealer.DealEvent(GameEventsDef.EEvent.MissionComplete);
        // The manually set rifle in slot 0 is kept after the later unlock, while the flashlight
        // skill fills skill slot 0.
        Assert.Equal("WIRifleGun", GuardPlayerEquipment.WeaponSlot0);
        Assert.Equal("SIFlashLight", GuardPlayerEquipment.SkillSlot0);
        Assert.Equal("Flare", Tip());
        // Mission equipment stays locked at level 6 and unlocks at level 7.
        Assert.False(new MissionEquipLock().HasUnlocked());

        GameSave.SetInt("MissionMaxCompletedLevel", 7);
        GameEventDealer.DealEvent(GameEventsDef.EEvent.MissionComplete);
        Assert.True(new MissionEquipLock().HasUnlocked());
        Assert.Equal("Mission equipment unlocked", Tip());
    }

    [Fact]
    public void LocksAreKeptUnderTheirTypeName()
    {
        new MachineGunLock().SaveUnlock();
        // SaveUnlock stores 1 under "LCK_" plus the type name.
        Assert.Equal(1, GameSave.GetInt("LCK_MachineGunLock", 0));
        HardDiffiicultyLock hardLock = new HardDiffiicultyLock();
        Assert.False(hardLock.HasUnlocked());
        hardLock.SetUnlocked();
        // SetUnlocked uses the "LCK2_" prefix, and a new instance reads that saved flag back.
        Assert.Equal(1, GameSave.GetInt("LCK2_HardDiffiicultyLock", 0));
        Assert.True(new HardDiffiicultyLock().HasUnlocked());
        Assert.Equal("Hard difficulty unlocked", hardLock.GetUnlockedTipLocalLan());
    }

    [Fact]
    public void TextsFollowTheLanguageAndAMissingKeyShowsItself()
    {
        JsonLocalization.SetUseLan("Chinese");
        Assert.Equal("机枪", new WIMachineGun().GetLocalizedName());
        // A key with no translation is returned unchanged.
        Assert.Equal("no_such_key", JsonLocalization.GetLanText("no_such_key"));
    }
}
