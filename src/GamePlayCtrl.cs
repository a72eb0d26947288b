using UnityEngine;

public class GamePlayCtrl : MonoSingleton<GamePlayCtrl>
{
    public GameDef.EGamePlayMode GamePlayMode;

    public RuntimeStatistic RuntimeStat;

    public GameRuntimeAchMgr RuntimeAchMgr;

    public Player Player;

    public LightSector LightSector;

    public GamePlayObjMgr PlayObjMgr;

    public EndlessLevelModeCtrl EndlessLevelMode;

    public EndlessLevelConfs EndlessLevelConf;

    /// <summary>
    /// The arcade run in play, made new by each StartGame(Arcade).
    /// </summary>
    public ArcadeLevelModeCtrl ArcadeLevelMode;

    /// <summary>
    /// The options the next arcade run starts with, set by the option screen (or a menu).
    /// </summary>
    public ArcadeLevelModeCtrl.EDifficulty ArcadeDifficulty;

    public ArcadeLevelModeCtrl.ECharactor ArcadeCharactor;

    public bool ArcadeShouldGoTutorial;

    public DevCtrl Dev;

    public WaveCategory WaveCategory;

    /// <summary>
    /// True while a run is in play: from its start until it ends.
    /// </summary>
    public bool ValidGamePlaying;

    protected int _voteStopCnt;

    /// <summary>
    /// The stars the run in play has got (awards and money stars); they are in the balance already.
    /// </summary>
    protected int _starGotInRun;

    public GameObject GamePlay;

    public GameObject EnemyParent;

    public EnemyTypeList EnemyList;

    public FXCtrl FXCtrlObj;

    public SoundEffectObjMgr SoundEffectOM;

    /// <summary>
    /// Begins a run of the mode: its statistics cache starts empty, and its achievement manager
    /// tracks the achievements not earned yet. The run before it is gone first (an arcade run's
    /// mode, so its handlers are let go, and the enemies left in play), and the player is fresh.
    /// </summary>
    public void StartGame(GameDef.EGamePlayMode mode)
    {
        GamePlayMode = mode;
        _starGotInRun = 0;
        RuntimeStat = new RuntimeStatistic();
        RuntimeAchMgr = new GameRuntimeAchMgr();
        MonoSingleton<GameMainCtrl>.Instance.MainState = GameMainCtrl.EMainState.GamePlaying;
        if (ArcadeLevelMode != null)
        {
            DestroyImmediate(ArcadeLevelMode.gameObject);
        }
        while (EnemyParent.transform.childCount > 0)
        {
            DestroyImmediate(EnemyParent.transform.GetChild(0).gameObject);
        }
        Player.ResetForRun();
        MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.ClosePanel();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.OpenPanel();
        ValidGamePlaying = true;
        if (mode == GameDef.EGamePlayMode.Arcade)
        {
            StartArcadeRun();
        }
        else if (mode == GameDef.EGamePlayMode.Endless)
        {
            EndlessLevelMode.StartEndless();
        }
    }

    /// <summary>
    /// A new ArcadeLevelModeCtrl with the chosen options.
    /// </summary>
    protected void StartArcadeRun()
    {
        GameObject modeObj = new GameObject("ArcadeLevelMode");
        modeObj.transform.SetParent(transform, false);
        ArcadeLevelMode = modeObj.AddComponent<ArcadeLevelModeCtrl>();
        ArcadeLevelMode.IsTutorial = ArcadeShouldGoTutorial;
        ArcadeLevelMode.SetDifficulty(ArcadeDifficulty);
        ArcadeLevelMode.SetCharactor(ArcadeCharactor);
        ArcadeLevelMode.StartArcade();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshPanel();
    }

    /// <summary>
    /// Ends the arcade run once the player has no HP left: its level stops, its statistics are
    /// saved and the game over panel shows the stars it got.
    /// </summary>
    protected void Update()
    {
        if (ValidGamePlaying && GamePlayMode == GameDef.EGamePlayMode.Arcade && ArcadeLevelMode != null
            && Player.CurrentHP <= 0)
        {
            ValidGamePlaying = false;
            DestroyImmediate(ArcadeLevelMode.CurrentLevelCtrl);
            RuntimeStat.SaveCaches();
            MonoSingleton<UICanvas>.Instance.PanelGameOver.SavedGot = _starGotInRun;
            MonoSingleton<UICanvas>.Instance.PanelGameOver.TxtGot.text = _starGotInRun.ToString();
            MonoSingleton<UICanvas>.Instance.PanelGameOver.OpenPanel();
        }
        // The endless run ends the same way; its score is kept as the best when it beats it.
        if (ValidGamePlaying && GamePlayMode == GameDef.EGamePlayMode.Endless && Player.CurrentHP <= 0)
        {
            ValidGamePlaying = false;
            RuntimeStat.SaveCaches();
            EndlessLevelMode.EndEndless();
            MonoSingleton<UICanvas>.Instance.PanelGameOver.EndlessSavedGot = EndlessLevelMode.StarGotInRuntime;
            MonoSingleton<UICanvas>.Instance.PanelGameOver.TxtGot.text = EndlessLevelMode.StarGotInRuntime.ToString();
            MonoSingleton<UICanvas>.Instance.PanelGameOver.OpenPanel();
        }
    }

    /// <summary>
    /// A counted pause: time stops with the first vote and runs again when the last is taken back.
    /// </summary>
    public void AddVoteStopCtrl()
    {
        _voteStopCnt++;
        Time.timeScale = 0f;
    }

    public void RemoveVoteStopCtrl()
    {
        if (_voteStopCnt > 0)
        {
            _voteStopCnt--;
        }
        if (_voteStopCnt == 0)
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Stars go straight into the saved balance, so an award is kept whatever becomes of the run.
    /// </summary>
    public void AddMoneyStar(int amt, bool isAward)
    {
        GameGlobalData.AddStars(amt);
        _starGotInRun += amt;
    }

    /// <summary>
    /// Something that casts shadows moved away at once (a hiding snake): the light is drawn anew.
    /// </summary>
    public void NeedUpdateLight()
    {
        LightSector.TheLight.Rebuild();
    }
}
