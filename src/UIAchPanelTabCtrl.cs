/*
 * Tab control for the achievement panel. It selects the first tab on start and on every enable,
 * and sends the tabs named "Unachieved" and "Achieved" to the matching list on the panel.
 */
using UnityEngine;

public class UIAchPanelTabCtrl : UITabCtrl
{
    protected override void Start()
    {
        base.Start();
        OnHeadSelected(TabHeads[0]);
    }

    public void OnEnable()
    {
        if (TabHeads.Length > 0)
        {
            OnHeadSelected(TabHeads[0]);
        }
    }

    /// <summary>
    /// Dispatch is by GameObject name; a tab with any other name does nothing.
    /// </summary>
    public override void OnHeadSelectedDo(UITabHead tabHead)
    {
        if (tabHead.gameObject.name == "Unachieved")
        {
            MonoSingleton<UICanvas>.Instance.PanelAchievement.ShowNotGot();
        }
        else if (tabHead.gameObject.name == "Achieved")
        {
            MonoSingleton<UICanvas>.Instance.PanelAchievement.ShowHasGot();
        }
    }
}
