using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The icons of the abilities the player holds, one copy of the inactive IconTemplate each.
/// </summary>
public class UIPanelAbilityList : MonoBehaviour
{
    public Transform IconParent;
    public Image IconTemplate;

    public void RefreshAll()
    {
        // At once, so a refresh right after another lists no icon twice.
        while (IconParent.childCount > 0)
        {
            DestroyImmediate(IconParent.GetChild(0).gameObject);
        }
        List<Ability> abilities = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GetAllUsing();
        for (int i = 0; i < abilities.Count; i++)
        {
            // Ability<Name>LvN is started by the item AI<Name>LvN, whose icon it shows.
            Item item = DevCtrl.GetAbilityItemByNameString("AI" + abilities[i].GetType().Name.Substring("Ability".Length));
            Image icon = Instantiate(IconTemplate);
            icon.transform.SetParent(IconParent);
            icon.transform.localScale = Vector3.one;
            icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
            icon.gameObject.SetActive(true);
        }
    }
}
