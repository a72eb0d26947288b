/*
 * Checks the rewards kept by ADUtil and the free-character charge kept by
 * FreeCharactorPlayLimitMgr. Advertisement videos last Advertisement.VideoSeconds of engine time,
 * and the next one can be told how to end. Time moves only through Engine.Tick, so every timer is
 * checked by ticking just short of its mark and just past it. Stars start from zero in each test,
 * and GameSave values are written directly to put the play limits into the wanted state before a
 * call.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

public class AdsTests : Play
{
    /// <summary>
    /// Scene path of the timed-gift button inside the sub-mode panel.
    /// </summary>
    private const string GiftButtonPath = "UICanvas/PanelGuardSubMode/ArcadeModeCtrl/ADGiftButton";

    // One frame as long as a video: it plays on unscaled time and reports its end.
    private static void WatchVideo()
    {
        Engine.Tick(Advertisement.VideoSeconds);
    }

    private static int Gift()
    {
        return ADUtil.Instance.GetCurrentTGiftAwardAmt();
    }

    private static void ClickGift()
    {
        Find<ButtonTGift>(GiftButtonPath).TGiftButton.OnPointerClick(new PointerEventData());
    }

    [Fact]
    public void TheTimedGiftComesAfter120SecondsAndIsClaimedOnce()
    {
        // Opens the sub-mode panel through a click on OpenPanel, so the button below is found on
        // its path.
        Host.Execute("click UICanvas/PanelGuardSubMode OpenPanel");
        ButtonTGift button = Find<ButtonTGift>(GiftButtonPath);
        Assert.False(ADUtil.Instance.IsGiftReady());
        // At 119.9 s no gift is offered and the button stays hidden. The extra 0.2 s crosses the
        // 120 s mark.
        Engine.Tick(119.9f);
        Assert.Equal(0, Gift());
        Assert.False(button.gameObject.activeSelf);
        Engine.Tick(0.2f);
        int amount = Gift();
        // The five amounts the roll bands can give; the theory below pins each band.
        Assert.Contains(amount, new[] { 900, 1000, 1500, 1800, 2000 });
        Assert.True(button.gameObject.activeSelf);
        Assert.Equal("+" + amount, button.TxtAwardAmt.text);

        ClickGift();
        WatchVideo();
        // A second click after the claim must not pay again, so the total equals one gift.
        ClickGift();
        WatchVideo();
        Assert.Equal(amount, GameGlobalData.StarAmount);
        Assert.False(ADUtil.Instance.IsGiftReady());

        // The gift returns between 599.9 s and 600.1 s after the first video ended. First video
        // ended at 120.1 + V; the check below runs at 720.0 + V, then at 720.2 + V.
        Engine.Tick(599.9f - Advertisement.VideoSeconds);
        Assert.Equal(0, Gift());
        Engine.Tick(0.2f);
        Assert.NotEqual(0, Gift());
    }

    // The roll RandomIdx(100) makes is System.Random's first Next(0, 100) for the seed.
    [Theory]
    [InlineData(7, 900)]
    [InlineData(8, 1000)]
    [InlineData(29, 1000)]
    [InlineData(30, 1500)]
    [InlineData(79, 1500)]
    [InlineData(80, 1800)]
    [InlineData(91, 1800)]
    [InlineData(92, 2000)]
    public void TheGiftAmountFollowsTheRollsBands(int roll, int amount)
    {
        // Finds the first seed that produces the wanted roll. Per the cases, rolls 0–7 give 900,
        // 8–29 give 1000, 30–79 give 1500, 80–91 give 1800 and 92–99 give 2000.
        int seed = 0;
        while (new System.Random(seed).Next(0, 100) != roll)
        {
            seed++;
        }
        Random.InitState(seed);
        Engine.Tick(120f);
        Assert.Equal(amount, Gift());
    }

    [Fact]
    public void ASkippedOrFailedVideoGivesNothingAndTheGiftWaitsOutItsCooldown()
    {
        Engine.Tick(120f);
        int amount = Gift();
        // A skipped video watched to its end and a failed one ended within a frame both pay
        // nothing, and leave the offered amount unchanged.
        Advertisement.EndNextVideoWith(ShowResult.Skipped);
        ADUtil.Instance.ShowTGiftVideoAD();
        WatchVideo();
        Advertisement.EndNextVideoWith(ShowResult.Failed);
        ADUtil.Instance.ShowTGiftVideoAD();
        Engine.Tick(1f / 60f);
        Assert.Equal(0, GameGlobalData.StarAmount);
        Assert.Equal(amount, Gift());

        // 30 s after the last video started, the gift is offered again.
        Assert.False(ADUtil.Instance.IsGiftReady());
        Engine.Tick(29.9f);
        Assert.False(ADUtil.Instance.IsGiftReady());
        Engine.Tick(0.2f);
        Assert.True(ADUtil.Instance.IsGiftReady());
    }

    [Fact]
    public void TheMultipliedAwardAddsTheExtraAndTheGameOverPanelShowsTheTotal()
    {
        UIPanelGameOver panel = UICanvas.Instance.PanelGameOver;
        panel.OpenPanel();
        // Saved 100 with the multiplied video adds 200 stars, and the panel shows the 300 total.
        // The Endless 50 later adds 100 stars, for 300 in all, and shows 150.
        panel.SavedGot = 100;
        ADUtil.Instance.ShowMultiAwardVideoAD();
        Assert.Equal(0, GameGlobalData.StarAmount);
        WatchVideo();
        Assert.Equal(200, GameGlobalData.StarAmount);
        Assert.Equal("300", panel.TxtGot.text);

        panel.EndlessSavedGot = 50;
        ADUtil.Instance.ShowEndlessMultiAwardVideoAD();
        WatchVideo();
        Assert.Equal(300, GameGlobalData.StarAmount);
        Assert.Equal("150", panel.TxtGot.text);
    }

    [Fact]
    public void ThePowerVideoAddsByThePlayCountAndClosesThePowerPanel()
    {
        // Zero power, with the countdown starting now, so regeneration adds nothing during the
        // test.
        GameSave.SetInt("PL_LEFT_AMT", 0);
        GameSave.SetInt("PL_COUNTDOWN_START_AT", FreeCharactorPlayLimitMgr.GetTimeStampNow());
        UICanvas.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
        ADUtil.Instance.ShowPowerVideoAD();
        WatchVideo();
        Assert.Equal(5, PlayLimitMgr.Instance.GetPLInfo().LeftPL);
        Assert.False(UICanvas.Instance.PowerPurchaseCtrl.gameObject.activeSelf);

        // With 13 saved plays, the next video adds 3 instead of 5, taking the power from 5 to 8.
        GameSave.SetInt("STAT_PlayTimes", 13);
        ADUtil.Instance.ShowPowerVideoAD();
        WatchVideo();
        Assert.Equal(8, PlayLimitMgr.Instance.GetPLInfo().LeftPL);
    }

    [Fact]
    public void TheBannerShowsWhileTheConfigPanelIsOpen()
    {
        UICanvas.Instance.PanelConfig.OpenPanel();
        Assert.True(Advertisement.Banner.IsShown);
        UICanvas.Instance.PanelConfig.ClosePanel();
        Assert.False(Advertisement.Banner.IsShown);
    }

    [Fact]
    public void TheNoAdsPurchaseStaysUnpaidWhateverIsClicked()
    {
        Assert.False(ADUtil.IsNoAdsPurchased());
        // A click routed through Host must not record the purchase; the saved flag stays 0. The
        // direct call in the next test does record it.
        Host.Execute("click ADUtil SaveNoAdsPurchased");
        Assert.False(ADUtil.IsNoAdsPurchased());
        Assert.Equal(0, GameSave.GetInt("IHateAds", 0));
    }

    [Fact]
    public void WithNoAdsBoughtRewardsComeAtOnceAndNoBannerShows()
    {
        ADUtil.SaveNoAdsPurchased();
        Engine.Tick(120f);
        int amount = Gift();
        // With no-ads bought, the gift is paid at once and no video shows. ShowBannerAD still
        // returns true, yet no banner appears.
        ADUtil.Instance.ShowTGiftVideoAD();
        Assert.Equal(amount, GameGlobalData.StarAmount);
        Assert.False(Advertisement.isShowing);
        Assert.True(ADUtil.Instance.ShowBannerAD());
        Assert.False(Advertisement.Banner.IsShown);
    }

    /// <summary>
    /// Saved count of free-character charges, and the timestamp in seconds when its countdown
    /// began.
    /// </summary>
    private const string FreeLeftKey = "PL_FREE_CH_LEFT_AMT";
    private const string FreeStartKey = "PL_FREE_CH_COUNTDOWN_START_AT";

    private static FreeCharactorPlayLimitMgr.PLInfo FreePlay()
    {
        return FreeCharactorPlayLimitMgr.Instance.GetPLInfo();
    }

    // The clock may tick over a second between two calls.
    private static void AssertTimer(string[] either, FreeCharactorPlayLimitMgr.PLInfo info)
    {
        Assert.Contains(info.NextRegenDisp, either);
    }

    [Fact]
    public void TheFreeCharacterChargeIsSpentAndRegenerates()
    {
        FreeCharactorPlayLimitMgr.PLInfo info = FreePlay();
        // The full charge is 1, and no timer is shown while full.
        Assert.Equal(1, info.LeftPL);
        Assert.Equal("", info.NextRegenDisp);

        Assert.True(FreeCharactorPlayLimitMgr.Instance.CostPL());
        info = FreePlay();
        Assert.Equal(0, info.LeftPL);
        // Spending the charge starts a 120-minute countdown, shown as minutes:seconds. A second
        // spend then fails.
        AssertTimer(new[] { "(120:00)", "(119:59)" }, info);
        Assert.False(FreeCharactorPlayLimitMgr.Instance.CostPL());

        // Moving the start back 7200 s, one whole period, refills the single charge and clears the
        // timer.
        GameSave.SetInt(FreeStartKey, FreeCharactorPlayLimitMgr.GetTimeStampNow() - 7200);
        info = FreePlay();
        Assert.Equal(1, info.LeftPL);
        Assert.Equal("", info.NextRegenDisp);
    }

    [Fact]
    public void OnlyWholePeriodsRegenerateAndTheRestCarriesOver()
    {
        int now = FreeCharactorPlayLimitMgr.GetTimeStampNow();
        GameSave.SetInt(FreeLeftKey, 0);
        // 1800 s elapsed of a 7200 s period leaves 5400 s, shown as 90:00.
        GameSave.SetInt(FreeStartKey, now - 1800);
        FreeCharactorPlayLimitMgr.PLInfo info = FreePlay();
        Assert.Equal(0, info.LeftPL);
        AssertTimer(new[] { "(90:00)", "(89:59)" }, info);

        // 9000 s is one period plus 1800 s. One charge comes back, and the start moves forward
        // 7200 s to now − 1800, keeping the remainder.
        GameSave.SetInt(FreeStartKey, now - 9000);
        Assert.Equal(1, FreePlay().LeftPL);
        Assert.Equal(now - 1800, GameSave.GetInt(FreeStartKey, 0));
    }

    [Fact]
    public void TheChargeIsClampedToItsMaximum()
    {
        // A saved count above the maximum of 1 reads as 1, and adding 3 stores 1.
        GameSave.SetInt(FreeLeftKey, 5);
        Assert.Equal(1, FreeCharactorPlayLimitMgr.Instance.GetLeftPL());
        FreeCharactorPlayLimitMgr.Instance.AddLeftPL(3);
        Assert.Equal(1, GameSave.GetInt(FreeLeftKey, 0));

        GameSave.SetInt(FreeLeftKey, 0);
        // Even 72000 s, ten whole periods, gives back only the one charge.
        GameSave.SetInt(FreeStartKey, FreeCharactorPlayLimitMgr.GetTimeStampNow() - 72000);
        Assert.Equal(1, FreePlay().LeftPL);
    }
}
