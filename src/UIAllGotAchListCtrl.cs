/*
 * Rebuilds the list of earned achievements. It destroys the previous clones, then makes one copy
 * of the template for each achievement whose HasGotAch is true.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIAllGotAchListCtrl : MonoBehaviour
{
    public List<UIAchGotItem> ItemList;
    public UIAchGotItem ItemTemplate;
    public Transform CloneToPut;

    public void RefreshAll() {
        if (ItemList != null) {
            for (int i = 0; i < ItemList.Count; ++i) {
                // Destroy is deferred to the end of the frame, so old rows briefly exist alongside
                // the new ones.
                GameObject.Destroy(ItemList[i].gameObject);
            }
        }

        List<GameAchievementBase> items = GameRuntimeAchMgr.GetAllAch();
        ItemList = new List<UIAchGotItem>();
        // Loops backwards, so the achievement that GetAllAch returns last is shown first.
        for (int i = items.Count - 1; i >= 0; --i) {
            if (items[i].HasGotAch()) {
                GameObject cloned = GameObject.Instantiate(ItemTemplate.gameObject, CloneToPut);
                cloned.SetActive(true);
                UIAchGotItem cmp = cloned.GetComponent<UIAchGotItem>();
                cmp.ShowAsGotAch(items[i]);
                ItemList.Add(cmp);
            }
        }
    }
}
