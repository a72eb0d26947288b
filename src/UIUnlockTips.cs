using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player what has just been unlocked, with the item's icon and name, or with a tip alone.
/// </summary>
public class UIUnlockTips : MonoBehaviour
{
    public Image ItemIcon;
    public Text TxtTip;

    public void ShowUnlockWithItem(Item item)
    {
        gameObject.SetActive(true);
        ItemIcon.gameObject.SetActive(true);
        ItemIcon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        TxtTip.text = item.GetLocalizedName();
    }

    public void ShowUnlockNoItem(string tip)
    {
        gameObject.SetActive(true);
        ItemIcon.gameObject.SetActive(false);
        TxtTip.text = tip;
    }
}
