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

    /// <summary>
    /// Begins a run of the mode: its statistics cache starts empty, and its achievement manager
    /// tracks the achievements not earned yet.
    /// </summary>
    public void StartGame(GameDef.EGamePlayMode mode)
    {
        GamePlayMode = mode;
        RuntimeStat = new RuntimeStatistic();
        RuntimeAchMgr = new GameRuntimeAchMgr();
        MonoSingleton<GameMainCtrl>.Instance.MainState = GameMainCtrl.EMainState.GamePlaying;
    }

    /// <summary>
    /// Stars go straight into the saved balance, so an award is kept whatever becomes of the run.
    /// </summary>
    public void AddMoneyStar(int amt, bool isAward)
    {
        GameGlobalData.AddStars(amt);
    }
}
