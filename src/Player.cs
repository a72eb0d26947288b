using UnityEngine;

public class Player : MonoBehaviour
{
    public GunPackage GunPackage = new GunPackage();

    public Gun CurrGun;

    public SkillPackage SkillPackage = new SkillPackage();

    public AbilityPackage AbilityPacakge = new AbilityPackage();

    /// <summary>
    /// The maximum HP a run starts with, before the character's perks.
    /// </summary>
    public int StartMaxHP = 3;

    /// <summary>
    /// A run starts with empty packages and full HP at StartMaxHP; guns in hand go back to their pool.
    /// </summary>
    public void ResetForRun()
    {
        if (GunPackage.Slot0Item != null)
        {
            GunPackage.TakeOffGun(GunPackage.Slot0Item);
        }
        if (GunPackage.Slot1Item != null)
        {
            GunPackage.TakeOffGun(GunPackage.Slot1Item);
        }
        SkillPackage = new SkillPackage();
        AbilityPacakge = new AbilityPackage();
        MaxHP = StartMaxHP;
        CurrentHP = StartMaxHP;
    }

    /// <summary>
    /// One more point of maximum HP, and of HP with it.
    /// </summary>
    public void MaxHPPlus()
    {
        MaxHP = MaxHP + 1;
        CurrentHP = CurrentHP + 1;
    }

    /// <summary>
    /// Heals by amt, never above the maximum.
    /// </summary>
    public void RestoreHP(int amt)
    {
        CurrentHP = CurrentHP + amt > MaxHP ? (int)MaxHP : CurrentHP + amt;
    }

    public void RestoreHPFull()
    {
        CurrentHP = MaxHP;
    }

    /// <summary>
    /// Firing is not driven from the player here: no fire input reaches it, so nothing is firing
    /// to be stopped.
    /// </summary>
    public void StopFire()
    {
    }
}
