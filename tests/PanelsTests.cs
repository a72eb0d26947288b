/*
 * Exercises the achievement, config and credits panels through their own methods and through
 * Host.Execute clicks, and checks texts, visibility and save data. Achievement progress is set by
 * writing the STAT_ and ACH_ keys with GameSave. Reopen then closes and reopens the panel so that
 * its row lists are rebuilt from the new save values. The config tests cover the saved language
 * choice, the sub-panels that turn the config hotkeys off, and a full save wipe. The credits tests
 * follow the scroll and its music over time, both to the end and when closed early.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

public class PanelsTests : Play
{
    private static UIPanelAchievement Panel
    {
        get { return UICanvas.Instance.PanelAchievement; }
    }

    private static List<UIAchNotGotItem> NotGotRows()
    {
        return Panel.AllNotGotAchListCtrl.ItemList;
    }

    /// <summary>
    /// List.Find returns null when no row has that name, which lets the tests check that a row is
    /// gone.
    /// </summary>
    private static UIAchNotGotItem NotGotRow(string name)
    {
        return NotGotRows().Find(row => row.Name1.text == name);
    }

    private static void Reopen()
    {
        Panel.ClosePanel();
        Panel.OpenPanel();
    }

    [Fact]
    public void TheAchievementPanelShowsTheTotalAndOneNotGotRowAGroup()
    {
        int total = GameRuntimeAchMgr.GetAllAch().Count;
        Host.Execute("click UICanvas/PanelAchievement OpenPanel");
        Assert.Equal("0 / " + total, Panel.TotalProgressTxt.text);
        // Before anything is earned, the list shows one not-got row per achievement group, each
        // showing the group's first step.
        Assert.Equal(GameRuntimeAchMgr.GetAllAchGrouped().Count, NotGotRows().Count);
        UIAchNotGotItem hunter = NotGotRow("Hunter");
        // "1/3" is the row's step within its group of three. "0 / 3000" is the kill counter
        // against that step's target.
        Assert.Equal("1/3", hunter.GroupTotal.text);
        Assert.Equal("0 / 3000", hunter.ProgressTxt.text);
        Assert.Equal("???", NotGotRows()[NotGotRows().Count - 1].Name2.text);
        Assert.True(Panel.AllNotGotAchListCtrl.gameObject.activeSelf);
        // The banner ad is expected to show while the panel is open and to hide again when it
        // closes.
        Assert.True(Advertisement.Banner.IsShown);

        GameSave.SetInt("STAT_KillNum", 5000);
        GameSave.SetInt("ACH_AchKillLv1", 1);
        // With 5000 kills and the first kill achievement saved, the kill group's row moves on to
        // its second step, Slayer.
        Reopen();
        Assert.Equal("1 / " + total, Panel.TotalProgressTxt.text);
        Assert.Null(NotGotRow("Hunter"));
        UIAchNotGotItem slayer = NotGotRow("Slayer");
        Assert.Equal("2/3", slayer.GroupTotal.text);
        Assert.Equal("5000 / 20000", slayer.ProgressTxt.text);
        // The slider is the progress fraction: 5000 / 20000 = 0.25.
        Assert.Equal(0.25f, slayer.ProgressSlider.value);

        Panel.ClosePanel();
        Assert.False(Advertisement.Banner.IsShown);
    }

    [Fact]
    public void TheAchievedTabListsTheEarnedNewestFirstAndOneOpensFullScreen()
    {
        GameSave.SetInt("ACH_AchTutorial", 1);
        GameSave.SetInt("ACH_AchKillLv1", 1);
        Panel.OpenPanel();
        // One frame lets the panel's tab control set up its heads before the Achieved head is
        // clicked.
        Engine.Tick(1f / 60f);
        Find<UnityEngine.UI.Button>("UICanvas/PanelAchievement/PanelThings/Tabs/HeadItemParent/Achieved").OnPointerClick(new PointerEventData());
        Assert.True(Panel.AllGotAchListCtrl.gameObject.activeSelf);
        Assert.False(Panel.AllNotGotAchListCtrl.gameObject.activeSelf);
        List<UIAchGotItem> rows = Panel.AllGotAchListCtrl.ItemList;
        // Hunter was saved after Diploma but is expected first, so the earned list runs in the
        // reverse of the save order.
        Assert.Equal(new[] { "Hunter", "Diploma" }, rows.ConvertAll(row => row.Name.text));

        rows[0].OpenAchShow();
        // Opening the full-screen view hides the panel's normal contents until the view is closed.
        Assert.False(Panel.PanelThings.activeSelf);
        Assert.Equal("Hunter", Panel.AchShow.Name.text);
        Assert.Equal("Kill 3000 enemies", Panel.AchShow.Desc.text);
        Engine.Run(1.9f);
        Assert.False(Panel.AchShow.CloseBtn.activeSelf);
        Engine.Run(0.2f);
        // The close button appears only after about 2 s: it is still hidden at 1.9 s and shown by
        // 2.1 s.
        Assert.True(Panel.AchShow.CloseBtn.activeSelf);
        Panel.AchShow.CloseMe();
        Assert.False(Panel.AchShow.gameObject.activeSelf);
        Assert.True(Panel.PanelThings.activeSelf);
    }

    [Fact]
    public void AFullyEarnedGroupHasNoRowAndBossRowsStayUnknown()
    {
        foreach (string ach in new[] { "AchKillLv1", "AchKillLv2", "AchKillLv3", "AchElizabethLv1" })
        {
            GameSave.SetInt("ACH_" + ach, 1);
        }
        Panel.OpenPanel();
        // A group whose three steps are all earned drops out of the list, leaving one row fewer
        // than there are groups.
        Assert.Equal(GameRuntimeAchMgr.GetAllAchGrouped().Count - 1, NotGotRows().Count);
        Assert.DoesNotContain(NotGotRows(), row => row.AchItem is AchKillLv3);

        UIAchNotGotItem boss = NotGotRows().Find(row => row.AchItem is AchElizabethLv2);
        // The Elizabeth group's next step stays masked even though step 1 is earned. Its name,
        // description, group count, icon and progress bar are all replaced or hidden.
        Assert.Equal("???", boss.Name2.text);
        Assert.Equal("??????", boss.Desc2.text);
        Assert.Equal("", boss.GroupTotal.text);
        Assert.Equal("Sprites/UI/Icons/Ach/Unknown", boss.Icon.sprite.name);
        Assert.False(boss.ProgressGO.activeSelf);
    }

    [Fact]
    public void TheLanguageSwitchIsSavedAndTheNextTextsFollowIt()
    {
        UIPanelConfig config = UICanvas.Instance.PanelConfig;
        config.OpenPanel();
        // Option 1 switches to Chinese and stores that choice under UseLan. Panels opened
        // afterwards use the Chinese names.
        Host.Execute("click UICanvas/PanelConfig LanguageChanged 1");
        Assert.Equal("Chinese", GameSave.GetString("UseLan", ""));
        Panel.OpenPanel();
        Assert.NotNull(NotGotRow("猎手"));

        config.LanguageChanged(0);
        // Option 0 switches back, and the reopened panel lists the English names again.
        Reopen();
        Assert.NotNull(NotGotRow("Hunter"));
    }

    // While a sub-panel is open, the config panel's hotkeys are off.
    private static void AssertSubPanel(UIPanelConfig config, GameObject subPanel, bool open)
    {
        Assert.Equal(open, subPanel.activeSelf);
        Assert.Equal(!open, config.PCHotKeyDealer.IsHotKeyUsable);
    }

    [Fact]
    public void TheConfigPanelShowsTheScreenAndOpensAndClosesItsSubPanels()
    {
        UIPanelConfig config = UICanvas.Instance.PanelConfig;
        config.OpenPanel();
        // One frame lets the panel fill in its version text before it is read.
        Engine.Tick(1f / 60f);
        Assert.Equal(Application.version, config.VersionTxt.text);
        config.DispScreenInfo();
        // Only the leading part of the screen text is checked, because what follows depends on the
        // host.
        Assert.StartsWith("1920x1080, DPI 96, 22.9", config.ScreenInfo.text);

        config.OpenPCControlDisp();
        AssertSubPanel(config, config.PCControlDisp, true);
        config.ClosePCControlDisp();
        AssertSubPanel(config, config.PCControlDisp, false);
        config.OpenResolutionOptions();
        AssertSubPanel(config, config.ResolutionOptionsGO, true);
        config.CloseResolutionOptions();
        AssertSubPanel(config, config.ResolutionOptionsGO, false);

        GameGlobalData.AddStars(500);
        // Wiping the save clears the star count and leaves the prefs file holding only empty Ints
        // and Strings maps.
        config.CleanAllGameSave();
        Assert.Equal(0, GameGlobalData.StarAmount);
        Assert.Equal("{\"Ints\":{},\"Strings\":{}}", System.IO.File.ReadAllText(PrefsPath));
    }

    [Fact]
    public void TheCreditsScrollWithTheMusicAndReturnToTheConfigPanel()
    {
        UIPanelConfig config = UICanvas.Instance.PanelConfig;
        UIPanelCredit credit = UICanvas.Instance.PanelCredit;
        config.OpenPanel();
        config.OpenCredit();
        Assert.True(credit.gameObject.activeSelf);
        // The text starts at ScrollFrom. Music starts only after Delay, and the scroll then runs
        // for Duration.
        Assert.Equal(credit.ScrollFrom, credit.ScrollTextArea.anchoredPosition.y);
        Engine.Run(credit.Delay + 0.1f);
        AudioSource music = GameBGMCtrl.Instance.BGMSource;
        Assert.True(music.isPlaying);
        Assert.Equal("Audio/BGM/" + credit.BGM, music.clip.name);
        Engine.Run(credit.Duration / 2f);
        float halfway = (credit.ScrollFrom + credit.ScrollTo) / 2f;
        // Half the duration lands within 20 units of the midpoint between ScrollFrom and ScrollTo.
        Assert.InRange(credit.ScrollTextArea.anchoredPosition.y, halfway - 20f, halfway + 20f);
        Engine.Run(credit.Duration / 2f);
        Assert.Equal(credit.ScrollTo, credit.ScrollTextArea.anchoredPosition.y);
        // At the end the text rests at ScrollTo, and the credits close themselves and return to
        // the config panel.
        Assert.False(credit.gameObject.activeSelf);
        Assert.True(config.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingTheCreditsEarlyStopsTheScroll()
    {
        UIPanelCredit credit = UICanvas.Instance.PanelCredit;
        UICanvas.Instance.PanelConfig.OpenCredit();
        Engine.Run(credit.Delay + 2f);
        credit.ClosePanel();
        float stopped = credit.ScrollTextArea.anchoredPosition.y;
        Engine.Run(credit.Duration);
        // Once the credits are closed mid-scroll, the position no longer changes, even after a
        // full Duration more.
        Assert.Equal(stopped, credit.ScrollTextArea.anchoredPosition.y);

        GameBGMCtrl.Instance.BGMSource.clip = null;
        // Closing before Delay runs out cancels the pending start: no music clip is set and the
        // text stays at ScrollFrom.
        credit.OpenInOptions();
        credit.ClosePanel();
        Engine.Run(credit.Delay + 1f);
        Assert.Null(GameBGMCtrl.Instance.BGMSource.clip);
        Assert.Equal(credit.ScrollFrom, credit.ScrollTextArea.anchoredPosition.y);
    }
}
