/*
 * Shows one achievement, calls the canvas share after 0.1 seconds, and reveals the close button
 * after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchShow : MonoBehaviour
{
    public Image Icon;
    public Text Name, Desc;
    public GameObject CloseBtn;
    public GameAchievementBase AchItem = null;

    public void ShowAch(GameAchievementBase item)
    {
        AchItem = item;

        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        Icon.color = item.GetIconColor();

        Name.text = item.GetAchLocalDispName();
        Desc.text = item.GetAchLocalDesc();

        gameObject.SetActive(true);
        // The close button stays hidden until the 2 s call, which comes after the share call at
        // 0.1 s.
        CloseBtn.SetActive(false);
        // Invoke finds its targets by method name, so renaming either method silently stops these
        // delayed calls.
        Invoke("TakeScreenShotAndShare", 0.1f);
        Invoke("ShowCloseBtn", 2);
    }

    public void TakeScreenShotAndShare() {
		MonoSingleton<UICanvas>.Instance.ShareMe();
	}
    public void ShowCloseBtn() {
        CloseBtn.SetActive(true);
    }
    public void CloseMe()
    {
        MonoSingleton<UICanvas>.Instance.PanelAchievement.CloseAchShow();
    }
}
