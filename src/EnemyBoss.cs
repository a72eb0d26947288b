using UnityEngine;

/// <summary>
/// Base of the bosses. A boss killed in an arcade run adds the kill statistic of its kind and the
/// run's difficulty: Boss&lt;Name&gt;NormalKillCnt or Boss&lt;Name&gt;HardKillCnt, the kind being its class
/// name (BossPunk gives BossPunkNormalKillCnt). A kind with no such statistic adds none.
/// </summary>
public class EnemyBoss : Enemy
{
    public override void OnDead(Bullet bullet)
    {
        base.OnDead(bullet);
        GamePlayCtrl gamePlayCtrl = MonoSingleton<GamePlayCtrl>.Instance;
        if (gamePlayCtrl.GamePlayMode != GameDef.EGamePlayMode.Arcade || gamePlayCtrl.RuntimeStat == null)
        {
            return;
        }
        string difficulty = gamePlayCtrl.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard ? "Hard" : "Normal";
        GameStatistic.EItem item;
        if (System.Enum.TryParse(GetType().Name + difficulty + "KillCnt", out item))
        {
            gamePlayCtrl.RuntimeStat.AddToCache(item);
        }
    }
}
