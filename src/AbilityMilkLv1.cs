using UnityEngine;

/// <summary>
/// Milk: the next gun offer after it starts is its award gun alone, taken once.
/// </summary>
public class AbilityMilkLv1 : Ability
{
    public string AwardGunItemName = "WISuperHeavyMachinegun";

    protected bool _hasTokenAward;

    public bool HasTokenAward()
    {
        return _hasTokenAward;
    }

    public void TakeAward()
    {
        _hasTokenAward = true;
    }
}
