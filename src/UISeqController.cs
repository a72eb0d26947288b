using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The key focus over a row of entries: one entry is current, and entries skipped for now (a
/// button that cannot be used) are never current.
/// </summary>
public class UISeqController : MonoBehaviour
{
    public List<UISeqItem> ItemList = new List<UISeqItem>();
    public int CurrIdx;

    private List<int> _tempSkipIdx = new List<int>();

    public void ResetParams()
    {
        CurrIdx = 0;
        _tempSkipIdx.Clear();
    }

    public UISeqItem GetCurrentItem()
    {
        if (CurrIdx < 0 || CurrIdx >= ItemList.Count || _tempSkipIdx.Contains(CurrIdx))
        {
            return null;
        }
        return ItemList[CurrIdx];
    }

    public List<UISeqItem> GetNotCurrentItems()
    {
        List<UISeqItem> items = new List<UISeqItem>();
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i != CurrIdx || _tempSkipIdx.Contains(i))
            {
                items.Add(ItemList[i]);
            }
        }
        return items;
    }

    /// <summary>
    /// When the skipped entry is the current one, the focus moves on to the next entry not skipped.
    /// </summary>
    public void AddTempSkipIdxByItem(UISeqItem item)
    {
        int idx = ItemList.IndexOf(item);
        if (idx < 0 || _tempSkipIdx.Contains(idx))
        {
            return;
        }
        _tempSkipIdx.Add(idx);
        if (idx == CurrIdx)
        {
            for (int step = 1; step < ItemList.Count; step++)
            {
                int next = (idx + step) % ItemList.Count;
                if (!_tempSkipIdx.Contains(next))
                {
                    CurrIdx = next;
                    return;
                }
            }
        }
    }

    public void RemoveTempSkipIdxByItem(UISeqItem item)
    {
        _tempSkipIdx.Remove(ItemList.IndexOf(item));
    }
}
