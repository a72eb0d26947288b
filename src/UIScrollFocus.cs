using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A picker: the children of Content are its entries, laid out Spacing apart, one in focus. A swipe
/// or an arrow moves the focus; the content slides to bring the focused entry to the middle.
/// </summary>
public class UIScrollFocus : MonoBehaviour
{
    public RectTransform Content;
    public float Spacing = 400f;
    public int CurrIdx;

    public Action OnFocusChanged;

    public GameObject GetCurrentFocus()
    {
        if (CurrIdx < 0 || CurrIdx >= Content.childCount)
        {
            return null;
        }
        return Content.GetChild(CurrIdx).gameObject;
    }

    /// <summary>
    /// What a swipe or an arrow does: puts the focus on entry idx, kept within the entries.
    /// </summary>
    public void FocusTo(int idx)
    {
        int to = Mathf.Clamp(idx, 0, Content.childCount - 1);
        if (to != CurrIdx)
        {
            CurrIdx = to;
            AnimCurrent(true);
        }
    }

    /// <summary>
    /// Slides to the entry at CurrIdx, in 0.3 s or at once, and tells OnFocusChanged.
    /// </summary>
    public void AnimCurrent(bool anim)
    {
        float x = -CurrIdx * Spacing;
        DOTween.Kill(Content);
        if (anim)
        {
            Content.DOAnchorPosX(x, 0.3f).SetUpdate(true);
        }
        else
        {
            Content.anchoredPosition = new Vector2(x, Content.anchoredPosition.y);
        }
        if (OnFocusChanged != null)
        {
            OnFocusChanged();
        }
    }
}
