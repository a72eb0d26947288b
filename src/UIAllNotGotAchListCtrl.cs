/*
 * Rebuilds the unearned-achievement list. For each group it shows only the first achievement not
 * yet earned, along with that achievement's 1-based position and the group size.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class UIAllNotGotAchListCtrl : MonoBehaviour
{
    public List<UIAchNotGotItem> ItemList;
    public UIAchNotGotItem ItemTemplate;
    public Transform CloneToPut;

    public void OnEnable() {
    }

    public void RefreshAll()
    {
        if (ItemList != null)
        {
            for (int i = 0; i < ItemList.Count; ++i)
            {
                // DestroyImmediate removes the old rows at once, before the new ones are created.
                GameObject.DestroyImmediate(ItemList[i].gameObject);
            }
        }

        ItemList = new List<UIAchNotGotItem>();
        Dictionary<AchGroup.EAchGroup, List<GameAchievementBase>> allAch = GameRuntimeAchMgr.GetAllAchGrouped();
        // Copying the keys gives an indexable list whose order follows the dictionary's
        // enumeration.
        List<AchGroup.EAchGroup> grpKeys = new List<AchGroup.EAchGroup>(allAch.Keys);
        for (int grp = 0; grp < grpKeys.Count; ++grp)
        {
            List<GameAchievementBase> thisGrpList = allAch[grpKeys[grp]];
            for (int it = 0; it < thisGrpList.Count; ++it)
            {
                if (!thisGrpList[it].HasGotAch())
                {
                    GameObject cloned = GameObject.Instantiate(ItemTemplate.gameObject, CloneToPut);
                    cloned.SetActive(true);
                    UIAchNotGotItem cmp = cloned.GetComponent<UIAchNotGotItem>();
                    // If the first two of five in a group are earned, for example, the third is
                    // shown as "3/5".
                    cmp.ShowAsNotGotAch(thisGrpList[it], it + 1, thisGrpList.Count);
                    ItemList.Add(cmp);
                    // Stops at the first unearned item, so each group adds at most one row and a
                    // fully earned group adds none.
                    break;
                }
            }
        }
    }
}
