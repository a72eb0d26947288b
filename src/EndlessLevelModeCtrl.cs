using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class EndlessLevelModeCtrl : MonoBehaviour
{
    public enum ENextToGoType
    {
        Normal,
        BossP1Lv1,
        BossP1Lv2,
        BossP2Lv1,
        BossP2Lv2
    }

    public EndlessRuntimeExtra RuntimeExtra = new EndlessRuntimeExtra();

    public enum ESubMode
    {
        Arcade,
        RandomRun,
    }

    private const string MAX_RANK_SCORE_KEY = "ENDLESS_MAX_RANK_SCORE";

    public ESubMode SubMode = ESubMode.Arcade;

    /// <summary>
    /// Level number of the run in progress; 0 before the run starts.
    /// </summary>
    public ObscuredInt LevelNumber = 0;

    /// <summary>
    /// The scores of the level just played, shown by the level-complete panel; the run's total
    /// is ScoreGotInRuntime.
    /// </summary>
    public ObscuredInt BaseScoreThisLevel = 0;
    public ObscuredInt NoDamageComboScoreThisLevel = 0;

    public ObscuredInt StarGotInRuntime = 0;

    /// <summary>
    /// Re-picks of the offers left in the run.
    /// </summary>
    public ObscuredInt ChooseAgainLeft = 1;

    /// <summary>
    /// Heals the level-complete panel allows in a run, and the ones left.
    /// </summary>
    public int RestoreCanUseCnt = 2;
    protected int _restoreCanUseRuntime = 2;

    /// <summary>
    /// Percent chance of healing 1 HP when a wave starts.
    /// </summary>
    public int WaveStartRestoreHPRate = 0;

    public NotCalculateThingCtrl NotCalculateThingCtrl = new NotCalculateThingCtrl();

    /// <summary>
    /// The first boss level, and the levels between two bosses: 8, 13, 18, ...
    /// </summary>
    public int FirstBossLevel = 8;
    public int BossEveryLevels = 5;

    protected bool _needEnterBossRoom;

    /// <summary>
    /// The best run score saved on this device.
    /// </summary>
    public static int GetMaxRankScore()
    {
        return GameSave.GetInt(MAX_RANK_SCORE_KEY, 0);
    }

    /// <summary>
    /// Keeps the score as the best when it beats the saved one.
    /// </summary>
    public static void SaveMaxRankScore(int score)
    {
        if (score > GetMaxRankScore())
        {
            GameSave.SetInt(MAX_RANK_SCORE_KEY, score);
        }
    }

    /// <summary>
    /// Sets the limit and the uses left, e.g. 1 for a character with fewer heals.
    /// </summary>
    public void SetRestoreCnt(int cnt)
    {
        RestoreCanUseCnt = cnt;
        _restoreCanUseRuntime = cnt;
    }

    /// <summary>
    /// Never goes below zero.
    /// </summary>
    public void UseRestoreHP()
    {
        if (_restoreCanUseRuntime > 0)
        {
            _restoreCanUseRuntime--;
        }
    }

    public bool CanUseRestoreHP()
    {
        return _restoreCanUseRuntime > 0;
    }

    public int GetCanRestoreCnt()
    {
        return _restoreCanUseRuntime;
    }

    public bool IsBossLevel(int level)
    {
        return level >= FirstBossLevel && (level - FirstBossLevel) % BossEveryLevels == 0;
    }

    public bool ShouldEnterBossRoom()
    {
        return _needEnterBossRoom;
    }

    public void SetHasEnteredBossRoom()
    {
        _needEnterBossRoom = false;
    }

    public ObscuredInt BonusScoreThisLevel;

    public ObscuredInt ScoreGotInRuntime;

    public ENextToGoType NextToGoType;
}
