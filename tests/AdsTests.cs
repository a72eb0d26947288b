using UnityEngine;
using Xunit;

public class AdsTests : Play
{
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
        Assert.Equal(1, info.LeftPL);
        Assert.Equal("", info.NextRegenDisp);

        Assert.True(FreeCharactorPlayLimitMgr.Instance.CostPL());
        info = FreePlay();
        Assert.Equal(0, info.LeftPL);
        AssertTimer(new[] { "(120:00)", "(119:59)" }, info);
        Assert.False(FreeCharactorPlayLimitMgr.Instance.CostPL());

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
        GameSave.SetInt(FreeStartKey, now - 1800);
        FreeCharactorPlayLimitMgr.PLInfo info = FreePlay();
        Assert.Equal(0, info.LeftPL);
        AssertTimer(new[] { "(90:00)", "(89:59)" }, info);

        GameSave.SetInt(FreeStartKey, now - 9000);
        Assert.Equal(1, FreePlay().LeftPL);
        Assert.Equal(now - 1800, GameSave.GetInt(FreeStartKey, 0));
    }

    [Fact]
    public void TheChargeIsClampedToItsMaximum()
    {
        GameSave.SetInt(FreeLeftKey, 5);
        Assert.Equal(1, FreeCharactorPlayLimitMgr.Instance.GetLeftPL());
        FreeCharactorPlayLimitMgr.Instance.AddLeftPL(3);
        Assert.Equal(1, GameSave.GetInt(FreeLeftKey, 0));

        GameSave.SetInt(FreeLeftKey, 0);
        GameSave.SetInt(FreeStartKey, FreeCharactorPlayLimitMgr.GetTimeStampNow() - 72000);
        Assert.Equal(1, FreePlay().LeftPL);
    }
}
