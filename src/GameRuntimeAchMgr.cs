/*
 * Tracks the achievements still not achieved and grants them as statistics grow during play. The
 * constructor calls GetAllAch and files each unachieved Stat-typed achievement under its statistic
 * in StatTypeNotGotDict, recording its progress at that moment. CheckGoalFromStatRuntime later
 * compares that snapshot plus a reported increase against each goal, marks the achievement, shows
 * a tip, pays stars and drops the record. SetGotAchBySteam grants one record by its Steam name
 * instead. Records are removed as they are granted and never re-added, so a fresh instance is
 * needed to rescan saved state.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameRuntimeAchMgr
{
    public class AchRuntimeRec
    {
        public GameAchievementBase Ach;
        /// <summary>
        /// Progress read when the record was made; later checks add to this value rather than
        /// reading progress again.
        /// </summary>
        public int StartAmt;
    }

    /// <summary>
    /// Keyed by statistic; several achievements can share a list, e.g. the three PlayTimes tiers.
    /// Ind-typed achievements are never added.
    /// </summary>
    public Dictionary<GameStatistic.EItem, List<AchRuntimeRec>>
        StatTypeNotGotDict = new Dictionary<GameStatistic.EItem, List<AchRuntimeRec>> ();

    public GameRuntimeAchMgr ()
    {
        InitAch ();
    }

    public void CheckNotGotToPut (GameAchievementBase ach)
    {
        if (!ach.HasGotAch ()) {
            AchRuntimeRec newRec = new AchRuntimeRec ();
            newRec.Ach = ach;
            // Snapshot taken before the type check, so it is read for every unachieved
            // achievement, though only Stat ones are stored.
            newRec.StartAmt = ach.GetProgressAmt ();
            if (ach.GetAchAmountType () == GameAchievementBase.EAchAmountType.Stat) {
                if (!StatTypeNotGotDict.ContainsKey (ach.GetRelStatItem ())) {
                    StatTypeNotGotDict[ach.GetRelStatItem ()] = new List<AchRuntimeRec> ();
                }
                StatTypeNotGotDict[ach.GetRelStatItem ()].Add (newRec);
            }
        }
    }

    public void InitAch ()
    {
        List<GameAchievementBase> allAchList = GetAllAch ();
        for (int ind = 0; ind < allAchList.Count; ++ind) {
            CheckNotGotToPut (allAchList[ind]);
        }
    }

    /// <summary>
    /// Builds new instances on each call, in this order; GetAllAchGrouped keeps the order within
    /// each group.
    /// </summary>
    public static List<GameAchievementBase> GetAllAch ()
    {
        List<GameAchievementBase> allAchieve = new List<GameAchievementBase> ();
        allAchieve.Add (new AchTutorial ());
        allAchieve.Add (new AchKillLv1 ());
        allAchieve.Add (new AchKillLv2 ());
        allAchieve.Add (new AchKillLv3 ());
        allAchieve.Add (new AchPlayLv1 ());
        allAchieve.Add (new AchPlayLv2 ());
        allAchieve.Add (new AchPlayLv3 ());
        allAchieve.Add (new AchLvNPassLv1 ());
        allAchieve.Add (new AchLvNPassLv2 ());
        allAchieve.Add (new AchLvNPassLv3 ());
        allAchieve.Add (new AchLvNNoIjPassLv1 ());
        allAchieve.Add (new AchLvNNoIjPassLv2 ());
        allAchieve.Add (new AchLvNNoIjPassLv3 ());
        allAchieve.Add (new AchLvNArrive13 ());
        allAchieve.Add (new AchBloodBank ());
        allAchieve.Add (new AchHPRestore ());
        allAchieve.Add (new AchStrictDefense ());
        allAchieve.Add (new AchSilverBullet ());
        allAchieve.Add (new AchKickAss ());
        allAchieve.Add (new AchDarkHate ());
        allAchieve.Add (new AchHeritageLv1 ());
        allAchieve.Add (new AchHeritageLv2 ());
        allAchieve.Add (new AchNinjaLv1 ());
        allAchieve.Add (new AchNinjaLv2 ());
        allAchieve.Add (new AchHugeWaveFinish ());
        allAchieve.Add (new AchElizabethLv1 ());
        allAchieve.Add (new AchElizabethLv2 ());
        allAchieve.Add (new AchMillipedeLv1 ());
        allAchieve.Add (new AchMillipedeLv2 ());
        allAchieve.Add (new AchWolfKingLv1 ());
        allAchieve.Add (new AchWolfKingLv2 ());
        allAchieve.Add (new AchPunk30KLv1 ());
        allAchieve.Add (new AchPunk30KLv2 ());
        allAchieve.Add (new AchChaosLv1 ());
        return allAchieve;
    }

    public static Dictionary<AchGroup.EAchGroup, List<GameAchievementBase>> GetAllAchGrouped ()
    {
        Dictionary<AchGroup.EAchGroup, List<GameAchievementBase>> groupedAch =
            new Dictionary<AchGroup.EAchGroup, List<GameAchievementBase>> ();
        List<GameAchievementBase> allAchList = GetAllAch ();
        for (int ind = 0; ind < allAchList.Count; ++ind) {
            AchGroup.EAchGroup group = allAchList[ind].GetGroup ();
            if (!groupedAch.ContainsKey (group)) {
                groupedAch[group] = new List<GameAchievementBase> ();
            }
            groupedAch[group].Add (allAchList[ind]);
        }
        return groupedAch;
    }

    /// <summary>
    /// Goal is met when StartAmt + addAmt reaches it. For example, three PlayTimes records with
    /// StartAmt 8 and addAmt 2 give 10: the goal-10 tier is granted and removed, while the 50 and
    /// 100 tiers stay. Iterating from the end lets RemoveAt run without skipping the next record. A
    /// statistic with no list returns at once.
    /// </summary>
    public void CheckGoalFromStatRuntime (GameStatistic.EItem statItem, int addAmt)
    {
        if (!StatTypeNotGotDict.ContainsKey (statItem)) {
            return;
        }
        List<AchRuntimeRec> recList = StatTypeNotGotDict[statItem];
        for (int ind = recList.Count - 1; ind >= 0; --ind) {
            AchRuntimeRec rec = recList[ind];
            if (rec.StartAmt + addAmt >= rec.Ach.GetGoalAmt ()) {
                rec.Ach.SetGotAch ();
                MonoSingleton<UICanvas>.Instance.AchGotTipCtrl.ShowAchGot (rec.Ach);
                // Stars are paid through GamePlayCtrl here rather than through TakeAward, so the
                // award-taken flag is not written.
                MonoSingleton<GamePlayCtrl>.Instance.AddMoneyStar (rec.Ach.GetAwardMoneyAmt (), true);
                recList.RemoveAt (ind);
            }
        }
    }

    /// <summary>
    /// Finds the first achievement whose non-empty Steam key equals steamName and stops there. If
    /// it is already achieved, or is Ind-typed, or has no matching record, nothing changes.
    /// Otherwise it marks it, pays stars and removes its record, with no tip shown, unlike
    /// CheckGoalFromStatRuntime.
    /// </summary>
    public void SetGotAchBySteam (string steamName)
    {
        List<GameAchievementBase> allAchList = GetAllAch ();
        for (int ind = 0; ind < allAchList.Count; ++ind) {
            if (string.IsNullOrEmpty (allAchList[ind].GetSteamAchKey ()) ||
                allAchList[ind].GetSteamAchKey () != steamName) {
                continue;
            }
            if (allAchList[ind].HasGotAch ()) {
                return;
            }
            if (allAchList[ind].GetAchAmountType () == GameAchievementBase.EAchAmountType.Stat) {
                if (StatTypeNotGotDict.ContainsKey (allAchList[ind].GetRelStatItem ())) {
                    List<AchRuntimeRec> recList = StatTypeNotGotDict[allAchList[ind].GetRelStatItem ()];
                    if (recList != null) {
                        for (int ind2 = recList.Count - 1; ind2 >= 0; --ind2) {
                            AchRuntimeRec rec = recList[ind2];
                            // Several achievements can share the list, so the record is picked by
                            // Steam name rather than by position.
                            if (rec.Ach.GetSteamAchKey () != steamName) {
                                continue;
                            }
                            rec.Ach.SetGotAch ();
                            MonoSingleton<GamePlayCtrl>.Instance.AddMoneyStar (rec.Ach.GetAwardMoneyAmt (), true);
                            recList.RemoveAt (ind2);
                            break;
                        }
                    }
                }
            }
            break;
        }
    }

    public void CheckArcadeEnemyDeathByWrapName (string wrapName)
    {
    }
}
