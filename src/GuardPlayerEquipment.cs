using UnityEngine;

/// <summary>
/// The equipment the player takes into play, saved by item class name.
/// </summary>
public static class GuardPlayerEquipment
{
    public static string WeaponSlot0
    {
        get { return GameSave.GetString("GuardWeaponSlot0", ""); }
        set { GameSave.SetString("GuardWeaponSlot0", value); }
    }

    public static string WeaponSlot1
    {
        get { return GameSave.GetString("GuardWeaponSlot1", ""); }
        set { GameSave.SetString("GuardWeaponSlot1", value); }
    }

    public static string SkillSlot0
    {
        get { return GameSave.GetString("GuardSkillSlot0", ""); }
        set { GameSave.SetString("GuardSkillSlot0", value); }
    }
}
