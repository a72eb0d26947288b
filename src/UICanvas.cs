using UnityEngine;

public class UICanvas : MonoSingleton<UICanvas>
{
    public UIAchGotTipCtrl AchGotTipCtrl;

    public UIUnlockTips UnlockTips;

    public UIPanelRankLeaderboard PanelRankLeaderboard;
}
