using UnityEngine;

public class AbilityMaxHPLv1 : Ability
{
    /// <summary>
    /// Each level of it raises the maximum HP by one.
    /// </summary>
    public override void StartUsing()
    {
        base.StartUsing();
        MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
    }
}
