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

    public GameObject GamePlay;

    public GameObject EnemyParent;

    public EnemyTypeList EnemyList;

    public FXCtrl FXCtrlObj;

    public SoundEffectObjMgr SoundEffectOM;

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

    /// <summary>
    /// Something that casts shadows moved away at once (a hiding snake): the light is drawn anew.
    /// </summary>
    public void NeedUpdateLight()
    {
        LightSector.TheLight.Rebuild();
    }
}
