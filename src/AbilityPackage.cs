/*
 * Keeps one instance of every ability level and finds them by type name. The public fields and the
 * first eleven _all entries are the same objects, so state changed through a field shows up in
 * lookups. The MaxHP, Vision, SkillCD, LightningStrike and DefenseBall levels exist only in _all.
 * GetUsingByName walks the level names of an ability and keeps the last one whose IsUsing is true.
 * GetAllUsing filters _all with the same test.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every ability level the player can hold, each in its state.
/// </summary>
public class AbilityPackage
{
    public AbilityMilkLv1 MilkLv1 = new AbilityMilkLv1();
    public AbilitySilverBulletLv1 SilverBulletLv1 = new AbilitySilverBulletLv1();
    public AbilityRifleXCmpntLv1 RifleXCmpntLv1 = new AbilityRifleXCmpntLv1();
    public AbilityMachinegunCmpntLv1 MachinegunCmpntLv1 = new AbilityMachinegunCmpntLv1();
    public AbilityTriCrossbowLv1 TriCrossbowLv1 = new AbilityTriCrossbowLv1();
    public AbilityCrazyMissZLv1 CrazyMissZLv1 = new AbilityCrazyMissZLv1();
    public AbilityFlareShockLv1 FlareShockLv1 = new AbilityFlareShockLv1();
    public AbilityBackLightDamageLv1 BackLightDamageLv1 = new AbilityBackLightDamageLv1();
    public AbilityShadowAutoAimLv1 ShadowAutoAimLv1 = new AbilityShadowAutoAimLv1();
    public AbilityGunFireLv1 GunFireLv1 = new AbilityGunFireLv1();
    public AbilityWaveRestoreLv1 WaveRestoreLv1 = new AbilityWaveRestoreLv1();

    protected List<Ability> _all;

    public AbilityPackage()
    {
        _all = new List<Ability>
        {
            MilkLv1, SilverBulletLv1, RifleXCmpntLv1, MachinegunCmpntLv1, TriCrossbowLv1,
            CrazyMissZLv1, FlareShockLv1, BackLightDamageLv1, ShadowAutoAimLv1, GunFireLv1,
            WaveRestoreLv1,
            new AbilityMaxHPLv1(), new AbilityMaxHPLv2(), new AbilityMaxHPLv3(),
            new AbilityVisionLv1(), new AbilityVisionLv2(), new AbilitySkillCDLv1(),
            new AbilityLightningStrikeLv1(), new AbilityLightningStrikeLv2(), new AbilityDefenseBallLv1(),
        };
    }

    public Ability GetByClassName(string className)
    {
        for (int i = 0; i < _all.Count; i++)
        {
            // Matches the exact runtime type name without its namespace, so "AbilityMaxHPLv1"
            // never finds the Lv2 or Lv3 instance, even though they derive from it. An unknown
            // name gives null.
            if (_all[i].GetType().Name == className)
            {
                return _all[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The highest level of the ability ("MaxHP") the player holds, or null.
    /// </summary>
    public Ability GetUsingByName(string abilityName)
    {
        Ability usingOne = null;
        foreach (string lvName in AbilityRelationMgr.GetLvNamesByAbilityName(abilityName))
        {
            Ability ability = GetByClassName(lvName);
            if (ability != null && ability.IsUsing())
            {
                // There is no break, so a later in-use level overwrites an earlier one and the
                // result is the last in GetLvNamesByAbilityName's order.
                usingOne = ability;
            }
        }
        return usingOne;
    }

    /// <summary>
    /// The abilities held, for the ability list.
    /// </summary>
    public List<Ability> GetAllUsing()
    {
        // Returns a new list in _all order, which is empty when nothing is in use.
        return _all.FindAll(a => a.IsUsing());
    }
}
