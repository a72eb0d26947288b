using UnityEngine;

/// <summary>
/// Shows a tip for each achievement earned in play. Each tip is a copy of the template and
/// removes itself when its animation ends.
/// </summary>
public class UIAchGotTipCtrl : MonoBehaviour
{
    public UIAchGotTipItem TipTemplate;

    public void ShowAchGot(GameAchievementBase ach)
    {
        UIAchGotTipItem tip = Instantiate(TipTemplate, transform);
        tip.gameObject.SetActive(true);
        tip.DispAchievementItem(ach);
    }
}
