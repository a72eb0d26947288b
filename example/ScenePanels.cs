// The scene's part for the menu panels: the background music, and under the canvas the
// achievement panel (overview, tabs, both lists, the show panel), the config panel with its
// sub-panels and the credits, all inactive until opened.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// Sets up the BGM object, then the achievement, config and credit panels. Each panel is left
    /// inactive at the end, so it shows only when something opens it.
    /// </summary>
    private static void BuildPanels(UICanvas uiCanvas)
    {
        GameObject bgm = new GameObject("GameBGMCtrl");
        // The AudioSource goes on the same GameObject and is handed to GameBGMCtrl as the source
        // it plays through.
        bgm.AddComponent<GameBGMCtrl>().BGMSource = bgm.AddComponent<AudioSource>();

        BuildAchievementPanel(uiCanvas.PanelAchievement);

        UIPanelConfig config = uiCanvas.PanelConfig;
        // Moves the version text, screen info and QQInfo under BaseThings, keeping their local
        // offsets.
        Under(config.BaseThings.transform, config.VersionTxt, config.ScreenInfo, config.QQInfo.transform);
        config.LanguagePanel.SetActive(false);
        config.ScreenInfo.gameObject.SetActive(false);
        config.PCControlDisp.SetActive(false);
        config.ResolutionOptionsGO.SetActive(false);
        config.PCHotKeyDealer.IsHotKeyUsable = true;
        // The panel root is switched off last. Its sub-panels were already off, so they stay
        // hidden when the root is opened.
        config.gameObject.SetActive(false);

        UIPanelCredit credit = uiCanvas.PanelCredit;
        // The credits scroll from -1080 to 3240, a span of 4320 units.
        credit.ScrollFrom = -1080f;
        credit.ScrollTo = 3240f;
        credit.BGM = "Credits";
        credit.gameObject.SetActive(false);
    }

    private static void BuildAchievementPanel(UIPanelAchievement panel)
    {
        Transform things = panel.PanelThings.transform;
        Under(things, panel.TotalProgressSlider, panel.TotalProgressTxt, panel.AllGotAchListCtrl, panel.AllNotGotAchListCtrl);

        UIAchPanelTabCtrl tabs = Wire(Child(things, "Tabs").AddComponent<UIAchPanelTabCtrl>(), "CurrentSelected");
        // The array order sets the tab index: 0 is Unachieved and 1 is Achieved.
        tabs.TabHeads = new[] { TabHead(tabs.HeadItemParent, "Unachieved"), TabHead(tabs.HeadItemParent, "Achieved") };

        panel.AllGotAchListCtrl.gameObject.AddComponent<ScrollRect>();
        panel.AllGotAchListCtrl.ItemTemplate.gameObject.SetActive(false);
        panel.AllNotGotAchListCtrl.gameObject.AddComponent<ScrollRect>();
        UIAchNotGotItem row = panel.AllNotGotAchListCtrl.ItemTemplate;
        // A not-got row holds two layouts: ProgressGO with name, text and slider, and NoProgressGO
        // with name and text only.
        Under(row.ProgressGO.transform, row.Name1, row.Desc1, row.ProgressSlider, row.ProgressTxt);
        Under(row.NoProgressGO.transform, row.Name2, row.Desc2);
        row.gameObject.SetActive(false);

        panel.AchShow.gameObject.SetActive(false);
        panel.gameObject.SetActive(false);
    }

    private static UITabHead TabHead(Transform parent, string name)
    {
        GameObject head = Child(parent, name);
        head.AddComponent<Button>();
        return Wire(head.AddComponent<UITabHead>(), "ButtProp");
    }

    /// <summary>
    /// Moves each part's Transform under parent. false keeps local position, rotation and scale, so
    /// world placement follows the parent. With no parts, nothing happens.
    /// </summary>
    private static void Under(Transform parent, params Component[] parts)
    {
        foreach (Component part in parts)
        {
            part.transform.SetParent(parent, false);
        }
    }
}
