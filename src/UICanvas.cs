using UnityEngine;

public class UICanvas : MonoSingleton<UICanvas>
{
    public UIAchGotTipCtrl AchGotTipCtrl;

    public UIUnlockTips UnlockTips;

    public UITipLevelStart TipLevelStart;

    public UITipWaveStart TipWaveStart;

    public UIPanelGuardSubMode PanelGuardSubMode;

    public UIPanelChooseItem PanelChooseItem;

    public UIPanelEndlessLevelComplete PanelEndlessLevelComplete;

    public UICautionsCtrl CautionsCtrl;

    public UIPanelGamePlay PanelGamePlay;

    public UITipAlert TipAlert;

    public UIPanelGameOver PanelGameOver;

    public UIPowerPurchaseCtrl PowerPurchaseCtrl;

    public UIPanelRankLeaderboard PanelRankLeaderboard;

    public UIForceReplaceTip ForceReplaceTip;

    public UIPanelStory PanelStory;

    public UIPanelPass PanelPass;

    public UITutorialCtrl TutorialCtrl;

    public UIPanelAchievement PanelAchievement;

    public UIPanelConfig PanelConfig;

    public UIPanelCredit PanelCredit;

    /// <summary>There is no share service here: the achievement shown stays on the screen.</summary>
    public void ShareMe()
    {
        Debug.Log("Share: no share service");
    }

    /// <summary>From the credits back to the config panel.</summary>
    public void EnterConfigPanel()
    {
        PanelCredit.ClosePanel();
        PanelConfig.OpenPanel();
    }

    /// <summary>From the credits back to the main menu.</summary>
    public void EnterMainPanel()
    {
        PanelCredit.ClosePanel();
        MonoSingleton<GameMainCtrl>.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
    }
}
