using UnityEngine;

/// <summary>
/// An ability the player can hold, one class per level (Ability&lt;Name&gt;LvN). An AbilityItem
/// starts it.
/// </summary>
public class Ability
{
    public enum EState
    {
        NoOne,
        Using,
    }

    public EState State = EState.NoOne;

    public bool IsUsing()
    {
        return State == EState.Using;
    }

    public virtual void StartUsing()
    {
        State = EState.Using;
    }
}
