using UnityEngine.UI;

/// <summary>
/// Shown when a run is passed: the last Normal or Hard level, or the end of the tutorial.
/// </summary>
public class UIPanelPass : UIPanel
{
    public Text TxtTitle;

    public void ShowAsNormalFinish()
    {
        TxtTitle.text = JsonLocalization.GetLanText("pass_normal_finish");
    }

    public void ShowAsHardFinish()
    {
        TxtTitle.text = JsonLocalization.GetLanText("pass_hard_finish");
    }

    public void ShowAsTutorailFinish()
    {
        TxtTitle.text = JsonLocalization.GetLanText("pass_tutorial_finish");
    }
}
