/*
 * Shows achievements: on opening it recounts overall progress, refreshes the got and not-got lists
 * and shows the not-got one. With ads in use, a banner shows while the panel is open and OnDisable
 * hides it. OpenAchShow swaps the panel contents for a single achievement's view, and CloseAchShow
 * swaps them back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPanelAchievement : UIPanel
{
    public UIAchShow AchShow;
    public GameObject PanelThings;
    public Slider TotalProgressSlider;
    public Text TotalProgressTxt;

    public UIAllGotAchListCtrl AllGotAchListCtrl;
    public UIAllNotGotAchListCtrl AllNotGotAchListCtrl;


    protected override void OnEnable()
    {
        base.OnEnable();

        RefreshTotalProgress();

        RefreshAll();
        ShowNotGot();

        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.ShowBannerAD();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.HideBannerAD();
        }
    }

    /// <summary>
    /// Counts the achievements that report HasGotAch; 12 of 40 shows 12 / 40 and sets the slider to
    /// 0.3.
    /// </summary>
    public void RefreshTotalProgress()
    {
        List<GameAchievementBase> l = GameRuntimeAchMgr.GetAllAch();
        int total = l.Count;
        int sum = 0;
        for (int i = 0; i < total; i++)
        {
            if (l[i].HasGotAch())
            {
                sum++;
            }
        }

        TotalProgressTxt.text = "" + sum + " / " + total;
        TotalProgressSlider.value = ((float)(sum)) / total;
    }

    public void RefreshAll()
    {
        AllGotAchListCtrl.RefreshAll();
        AllNotGotAchListCtrl.RefreshAll();
    }
    public void ShowNotGot()
    {
        AllGotAchListCtrl.gameObject.SetActive(false);
        AllNotGotAchListCtrl.gameObject.SetActive(true);
        AllNotGotAchListCtrl.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;//reset position
    }

    public void ShowHasGot()
    {
        AllGotAchListCtrl.gameObject.SetActive(true);
        AllNotGotAchListCtrl.gameObject.SetActive(false);
        // A normalized position of 1 is the top of the list.
        AllGotAchListCtrl.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
    }

    /// <summary>
    /// Hides the list contents while the single achievement is shown; CloseAchShow reverses both
    /// steps.
    /// </summary>
    public void OpenAchShow(GameAchievementBase item)
    {
        AchShow.ShowAch(item);
        PanelThings.SetActive(false);
    }

    public void CloseAchShow()
    {
        AchShow.gameObject.SetActive(false);
        PanelThings.SetActive(true);
    }
}
