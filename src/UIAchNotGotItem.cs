/*
 * Renders one not-yet-earned achievement row. It shows either the real icon, texts and progress,
 * or a grey placeholder with question marks when the achievement says it should stay hidden. Both
 * name/description text pairs get the same values, and exactly one of the progress and no-progress
 * objects is left active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchNotGotItem : MonoBehaviour {
    public Text GroupTotal;
    public Image Icon;
    public Text Name1, Desc1;
    public Slider ProgressSlider;
    public Text ProgressTxt;
    public Text Name2, Desc2;
    public GameObject ProgressGO, NoProgressGO;
    public GameAchievementBase AchItem;

    public void ShowAsNotGotAch(GameAchievementBase item, int grpCurrrent, int grpTotal) {
        AchItem = item;
        if (item.ShouldShowNotAchieved()) {
            // A group of one shows no counter. Otherwise position 2 of 5, for example, shows
            // "2/5".
            if (grpTotal <= 1) {
                GroupTotal.text = "";
            } else {
                GroupTotal.text = grpCurrrent + "/" + grpTotal;
            }
            Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
            Icon.color = item.GetIconColor();

            Name1.text = item.GetAchLocalDispName();
            Desc1.text = item.GetAchLocalDesc();

            Name2.text = item.GetAchLocalDispName();
            Desc2.text = item.GetAchLocalDesc();

            // The float cast avoids integer division, so 3 of 10 gives 0.3 rather than 0.
            ProgressSlider.value = (float)item.GetProgressAmt() / item.GetGoalAmt();
            ProgressTxt.text = item.GetProgressAmt() + " / " + item.GetGoalAmt();

            // Progress values are filled in either way; this branch only decides which block is
            // visible.
            if (item.ShouldShowGoalAmt()) {
                ProgressGO.SetActive(true);
                NoProgressGO.SetActive(false);
            } else {
                ProgressGO.SetActive(false);
                NoProgressGO.SetActive(true);
            }
        } else {
            GroupTotal.text = "";
            // Hidden achievements use a fixed unknown icon loaded from Resources.
            Icon.sprite = Resources.Load<Sprite>("Sprites/UI/Icons/Ach/Unknown");
            Icon.color = Color.grey;

            // hide all the progress
            Name1.text = "???";
            Desc1.text = "??????";

            Name2.text = "???";
            Desc2.text = "??????";

            ProgressGO.SetActive(false);
            NoProgressGO.SetActive(true);
        }
    }
}
