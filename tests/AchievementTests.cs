/*
 * Exercises the achievement system through the game's singletons. Each test starts a run, feeds
 * statistics into GamePlayCtrl.Instance.RuntimeStat, and then checks three things: the granted
 * flag of a fresh achievement object, the star total in GameGlobalData, and the tip texts under
 * UICanvas.Instance.AchGotTipCtrl. Star totals are asserted as exact sums from zero, so every test
 * expects to begin with no stars. One test rebuilds the scene with Engine.Reset and Scene.Build on
 * the same prefs file, to check which progress survives between runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : Play
{
    [Fact]
    public void StartReachesTheMainMenu()
    {
        Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        Assert.Equal(GameMainCtrl.EMainState.GamePlaying, GameMainCtrl.Instance.MainState);
    }

    [Fact]
    public void StatisticReachingTheGoalGrantsTheAchievementOnceWithTipAndStars()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        // 2999 kills stays one short of the 3000 named in the tip, so the first tier is not yet
        // granted. The single-argument call below is expected to add one and cross the goal.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum, 2999);
        Assert.False(new AchKillLv1().HasGotAch());

        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum);
        Assert.True(new AchKillLv1().HasGotAch());
        Assert.Equal(500, GameGlobalData.StarAmount);
        // The tip is expected to hold exactly two texts in child order: the title first, then the
        // description.
        Text[] tip = UICanvas.Instance.AchGotTipCtrl.GetComponentsInChildren<Text>();
        Assert.Equal(new[] { "Hunter", "Kill 3000 enemies" }, tip.Select(t => t.text));

        // Kill 3001 must not grant the achievement again, so the stars stay at 500.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum);
        Assert.Equal(500, GameGlobalData.StarAmount);
        // After six seconds of engine time, the tip is expected to show no texts.
        Engine.Run(6f);
        Assert.Empty(UICanvas.Instance.AchGotTipCtrl.GetComponentsInChildren<Text>());
    }

    [Fact]
    public void ProgressIsSavedAndLastsBetweenRuns()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        Assert.Equal(0, new AchPlayLv1().GetProgressAmt());
        // Saving twice in one run must count as one play. The progress read after the rebuild is
        // 1, not 2.
        GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
        GamePlayCtrl.Instance.RuntimeStat.SaveCaches();

        // Reset keeps the same prefs file, so saved values survive. One 60 fps frame is run before
        // any read.
        Engine.Reset(PrefsPath);
        Scene.Build();
        Engine.Tick(1f / 60f);
        Assert.Equal(1, new AchPlayLv1().GetProgressAmt());
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Endless);
        // The new Endless run's cache is expected to start from the saved play count of 1.
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.PlayTimes));
    }

    [Fact]
    public void OneAdditionGrantsEveryTierItReaches()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        // One addition of 20000 crosses the first two kill goals but not the third. Both reached
        // tiers pay, 500 + 1000 = 1500, and each shows its own tip.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum, 20000);
        Assert.True(new AchKillLv1().HasGotAch());
        Assert.True(new AchKillLv2().HasGotAch());
        Assert.False(new AchKillLv3().HasGotAch());
        Assert.Equal(500 + 1000, GameGlobalData.StarAmount);
        // The tip container is expected to hold one child more than the tips shown, so 3 children
        // mean 2 tips.
        Assert.Equal(2, UICanvas.Instance.AchGotTipCtrl.transform.childCount - 1);
    }

    [Fact]
    public void AnEarnedAchievementIsNotTrackedByTheNextRun()
    {
        // Marked as earned before the run starts, the tutorial achievement pays nothing when its
        // statistic is reached.
        new AchTutorial().SetGotAch();
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PassTutorialCnt);
        Assert.Equal(0, GameGlobalData.StarAmount);
    }

    [Fact]
    public void TheAwardIsPaidOnce()
    {
        AchKillLv2 ach = new AchKillLv2();
        ach.TakeAward();
        // A second TakeAward must not pay again: 1000 stars, not 2000.
        ach.TakeAward();
        Assert.True(ach.HasTokenAward());
        Assert.Equal(1000, GameGlobalData.StarAmount);
    }

    [Fact]
    public void IndProgressAddsUp()
    {
        GameAchievementBase ach = new GameAchievementBase();
        ach.AddProgressAmt(3);
        ach.AddProgressAmt(2);
        // Calls to AddProgressAmt accumulate, 3 + 2 = 5, and the base class already counts that as
        // its goal reached.
        Assert.Equal(5, ach.GetProgressAmt());
        Assert.True(ach.HasGotGoal());
    }

    [Fact]
    public void APlatformKeyGrantsOnlyItsAchievementOnce()
    {
        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        // The platform key "Kill_lv2" grants only that tier, even though the lower tier's goal is
        // not met.
        GamePlayCtrl.Instance.RuntimeAchMgr.SetGotAchBySteam("Kill_lv2");
        Assert.True(new AchKillLv2().HasGotAch());
        Assert.False(new AchKillLv1().HasGotAch());
        Assert.Equal(1000, GameGlobalData.StarAmount);

        GamePlayCtrl.Instance.RuntimeAchMgr.SetGotAchBySteam("Kill_lv2");
        // The repeated key pays nothing. The later 20000 kills then add only the first tier's 500,
        // since the second tier is already held.
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum, 20000);
        Assert.Equal(1000 + 500, GameGlobalData.StarAmount);
    }
}
