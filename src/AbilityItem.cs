using UnityEngine;

/// <summary>
/// An item that starts an ability: AI&lt;Name&gt;LvN starts the player's Ability&lt;Name&gt;LvN.
/// </summary>
public class AbilityItem : Item
{
    /// <summary>
    /// An ability is in play once unlocked; none is switched off here.
    /// </summary>
    public bool IsEnabled()
    {
        return true;
    }

    public override void RunEffect()
    {
        base.RunEffect();
        Ability ability = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GetByClassName("Ability" + GetType().Name.Substring(2));
        if (ability != null)
        {
            ability.StartUsing();
        }
    }
}
