using UnityEngine;

/// <summary>
/// Base of the items the player can get. Texts and icons are found from the class name, e.g.
/// WIMachineGun reads "item_WIMachineGun" and "Sprites/UI/Icons/Items/WIMachineGun".
/// </summary>
public class Item
{
    public string GetLocalizedName()
    {
        return JsonLocalization.GetLanText("item_" + GetType().Name);
    }

    public virtual string GetIconPath()
    {
        return "Sprites/UI/Icons/Items/" + GetType().Name;
    }
}
