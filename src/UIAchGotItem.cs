using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the achieved list.
/// </summary>
public class UIAchGotItem : MonoBehaviour
{
    public Image Icon;
    public Text Name, Desc;
    public GameAchievementBase AchItem;

    public void ShowAsGotAch(GameAchievementBase ach)
    {
        AchItem = ach;
        Icon.sprite = Resources.Load<Sprite>(ach.GetIconPath());
        Icon.color = ach.GetIconColor();
        Name.text = ach.GetAchLocalDispName();
        Desc.text = ach.GetAchLocalDesc();
    }

    /// <summary>The row's button: the achievement full screen.</summary>
    public void OpenAchShow()
    {
        MonoSingleton<UICanvas>.Instance.PanelAchievement.OpenAchShow(AchItem);
    }
}
