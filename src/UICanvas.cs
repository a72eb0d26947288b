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

    public UIPanelStory PanelStory;

    public UIPanelPass PanelPass;

    public UITutorialCtrl TutorialCtrl;
}
