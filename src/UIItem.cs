using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A head that shows an item: its icon, with NeedShowName its name, and a gun's upgrade level. The
/// callers set theItem right after Instantiate, so the head draws itself on Start.
/// </summary>
public class UIItem : UITabHead
{
    public Item theItem;
    public bool NeedShowName;

    public Image ItemIcon;
    public Text ItemName;
    public Text UpgradeLv;

    protected virtual void Start()
    {
        RefreshItem();
    }

    public void RefreshItem()
    {
        if (theItem == null)
        {
            return;
        }
        ItemIcon.sprite = Resources.Load<Sprite>(theItem.GetIconPath());
        ItemName.text = theItem.GetLocalizedName();
        ItemName.gameObject.SetActive(NeedShowName);
        WeaponItem weapon = theItem as WeaponItem;
        UpgradeLv.gameObject.SetActive(weapon != null && weapon.GetUpgradeLv() > 0);
        if (weapon != null)
        {
            UpgradeLv.text = "+" + weapon.GetUpgradeLv();
        }
    }
}
