using UnityEngine;

public class UICanvas : MonoSingleton<UICanvas>
{
    public UIAchGotTipCtrl AchGotTipCtrl;

    public UIUnlockTips UnlockTips;

    public UICautionsCtrl CautionsCtrl;

    public UIPanelGamePlay PanelGamePlay;
}
