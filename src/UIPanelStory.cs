using UnityEngine.UI;

/// <summary>
/// The story told before the tutorial run.
/// </summary>
public class UIPanelStory : UIPanel
{
    public Text TxtStory;

    public void ShowBeginStory()
    {
        TxtStory.text = JsonLocalization.GetLanText("story_begin");
    }
}
