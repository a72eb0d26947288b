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

    /// <summary>
    /// The item's description, "item_&lt;Class&gt;_desc".
    /// </summary>
    public string GetLocalizedDescribeWithExplanation()
    {
        return JsonLocalization.GetLanText("item_" + GetType().Name + "_desc");
    }

    public virtual string GetIconPath()
    {
        return "Sprites/UI/Icons/Items/" + GetType().Name;
    }

    /// <summary>
    /// Gives the item to the player; a weapon or skill goes into its package, an ability starts.
    /// </summary>
    public virtual void RunEffect()
    {
        UpgradeAbleItem.SetHasGot(GetType().Name);
    }

    /// <summary>
    /// The lock an item waits for, or null for an item that is always there.
    /// </summary>
    public virtual GameLock GetLock()
    {
        return null;
    }

    public bool HasUnlocked()
    {
        return GetLock() == null || GetLock().HasUnlocked();
    }
}
