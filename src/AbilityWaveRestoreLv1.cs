using UnityEngine;

public class AbilityWaveRestoreLv1 : Ability
{
    /// <summary>
    /// Percent chance of healing 1 HP when a wave starts, given to the run in play.
    /// </summary>
    public const int RESTORE_HP_RATE = 30;

    public override void StartUsing()
    {
        base.StartUsing();
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        if (gamePlayCtrl.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            gamePlayCtrl.EndlessLevelMode.WaveStartRestoreHPRate = RESTORE_HP_RATE;
        }
        else
        {
            gamePlayCtrl.ArcadeLevelMode.WaveStartRestoreHPRate = RESTORE_HP_RATE;
        }
    }

    /// <summary>
    /// A heart over the player, from the ability FX pool.
    /// </summary>
    public void PlayHeartEffect()
    {
        MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXByName("FXAbilityPools", "HeartFX", MonoSingleton<GamePlayCtrl>.Instance.Player.transform);
    }
}
