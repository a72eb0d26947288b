/*
 * Names the categories achievements report through GetGroup; GameRuntimeAchMgr.GetAllAchGrouped
 * buckets achievements by these values, and None is what the base class returns when a subclass
 * sets no group.
 */
using UnityEngine;

public class AchGroup
{
    public enum EAchGroup
    {
        None,
        PassTutorialCnt,
        NLvPass,
        Kill,
        PlayTimes,
        NLvArrive,
        NLvNoIjPass,

        BloodBank,
        UseHPRestoreCnt,
        SilverBullet,
        InjuredFromBehindCnt,

        BossLizard,
        BossWolfKing,
        BossMillipede,
        BossPunk,
        BossChaos,

        AllLightOn,
        MoneyHeritage,
        DefenseAvoidInjuryCnt,
        NoHPRegenToTheEndCnt,

        HugeWave,
    }
}
