/*
 * Keeps lifetime counters in GameSave as one int per EItem, stored under "STAT_" plus the member
 * name, for example "STAT_KillNum". Renaming a member changes its key, so its saved count is no
 * longer read.
 */
using UnityEngine;

/// <summary>
/// Statistics of all play, saved under "STAT_" and the item name. A run adds to them through
/// GamePlayCtrl.RuntimeStat.
/// </summary>
public class GameStatistic
{
    public enum EItem
    {
        PlayTimes,
        KillNum,
        LevelPassCnt,
        PassTutorialCnt,
        PassNormalCnt,
        PassHardCnt,
        NLv4PassCnt,
        NLv8PassCnt,
        NLvAllPassCnt,
        NLv13ArriveCnt,
        NLvNoIj6PassCnt,
        NLvNoIj10PassCnt,
        NLvNoIjAllPassCnt,
        InjuredCnt,
        InjuredFromBehindCnt,
        DefenseAvoidInjuryCnt,
        UseHPRestoreCnt,
        UseGunUpgradeCnt,
        AbilitySilverBulletUseCnt,
        NoHPRegenGotNormalEndLevelCnt,
        NoHpRegenGotDarkEndLevelCnt,
        GotMoneyOver2000Cnt,
        GotMoneyOver5000Cnt,
        FinishHugeWave,
        AllLightOn,
        BossLizardNormalKillCnt,
        BossLizardHardKillCnt,
        BossWolfKingNormalKillCnt,
        BossWolfKingHardKillCnt,
        BossMillipedeNormalKillCnt,
        BossMillipedeHardKillCnt,
        BossPunkNormalKillCnt,
        BossPunkHardKillCnt,
        BossChaosHardKillCnt,
    }

    public static int GetStatNumber(EItem item)
    {
        // Passes 0 as the default, for a counter that was never written.
        return GameSave.GetInt("STAT_" + item, 0);
    }

    public static void AddStatNumber(EItem item, int amt)
    {
        // Reads and then writes. amt may be negative, and past int.MaxValue the sum wraps, since
        // C# arithmetic is unchecked by default.
        GameSave.SetInt("STAT_" + item, GetStatNumber(item) + amt);
    }
}
