using UnityEngine;

public class UICanvas : MonoSingleton<UICanvas>
{
    public UIAchGotTipCtrl AchGotTipCtrl;

    public UIUnlockTips UnlockTips;

    public UIPanelStory PanelStory;

    public UIPanelPass PanelPass;
}
