/*
 * Describes a one-time achievement through constant overrides of GameAchievementBase. It pairs the
 * BossChaosHardKillCnt statistic and the Stat amount type with a goal of 1, a silver icon color,
 * an award of 100 money and the BossChaos group.
 */
using UnityEngine;

public class AchChaosLv1 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.BossChaosHardKillCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_chaos_lv1";
	}

	public override string GetAchDesc()
	{
		return "ach_chaos_lv1_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/BossChaos";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetSilverColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 100;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.BossChaos;
	}

	public override bool ShouldShowNotAchieved()
	{
		// Turns the ShouldShowNotAchieved flag off, as both Elizabeth achievements also do.
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "Chaos";
	}
}
