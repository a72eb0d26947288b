using UnityEngine;

/// <summary>
/// One level of an arcade run. The mode sizes Waves; the level fills each slot from WaveCategory's
/// plain templates in turn, or takes one boss wave when the boss room was chosen.
/// </summary>
public class ArcadeLevelCtrl : LevelCtrl
{
    /// <summary>
    /// One enemy that an endless wave spawns: its kind, its pick row and when it comes.
    /// </summary>
    public class ComputerEnemyPick
    {
        public EnemyTypeList.EnemyRuntimeData RuntimeData;

        public ArcadeLevelPickConf.EnemyPickRow PickRow;

        public float TimeStartAt;

        public float BoxStartAt;
    }

    public int Level = 1;

    /// <summary>
    /// The key of the boss wave template a boss room takes.
    /// </summary>
    public const string BOSS_KEY = "Punk";

    public override void PrepareLevel()
    {
        ArcadeLevelModeCtrl mode = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode;
        WaveCategory category = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory;
        // As in EndlessLevelCtrl, the boss room is marked as entered once its wave is built.
        if (mode.ShouldEnterBossRoom())
        {
            Waves = new WaveCtrl[1];
            Waves[0] = category.GetBossWaveCtrl(transform, BOSS_KEY);
            mode.SetHasEnteredBossRoom();
        }
        else
        {
            for (int i = 0; i < Waves.Length; i++)
            {
                Waves[i] = category.GetWaveCtrlFromTemplate(transform, Level - 1 + i);
            }
        }
        base.PrepareLevel();
    }

    public override void DispOnStartLevel()
    {
        MonoSingleton<UICanvas>.Instance.TipLevelStart.ShowLevel(Level);
    }

    public override void DispNextWave()
    {
        base.DispNextWave();
        if (Waves.Length > 1)
        {
            MonoSingleton<UICanvas>.Instance.TipWaveStart.ShowWave(CurrentIdx + 1);
        }
    }

    /// <summary>
    /// Heals 1 HP with the mode's percent chance when hurt; levels of three or more waves get the
    /// huge wave music.
    /// </summary>
    public override void RunNextWaveOther()
    {
        ArcadeLevelModeCtrl mode = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode;
        Player player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        if (mode.WaveStartRestoreHPRate > 0 && player.CurrentHP < player.MaxHP
            && RandomUtil.RandomIdx(100) < mode.WaveStartRestoreHPRate)
        {
            player.RestoreHP(1);
        }
        if (Waves.Length >= 3)
        {
            MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("HugeWave", true);
        }
        else
        {
            MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BattleNormal", true);
        }
    }

    public override void OnLevelFinishDo()
    {
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.CurrentLevelFinishDo();
    }
}
