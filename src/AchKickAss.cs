/*
 * Describes one achievement through constant overrides of GameAchievementBase. It counts the
 * InjuredFromBehindCnt statistic to a goal of 30, with a gold icon, 500 money and the
 * InjuredFromBehindCnt group. Its display and Steam keys use other names than the class.
 */
using UnityEngine;

public class AchKickAss : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.InjuredFromBehindCnt;
	}

	public override int GetGoalAmt()
	{
		return 30;
	}

	public override string GetAchDispName()
	{
		return "ach_back_stab";
	}

	public override string GetAchDesc()
	{
		return "ach_back_stab_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/BackStab";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetGoldColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.InjuredFromBehindCnt;
	}

	public override bool ShouldShowGoalAmt()
	{
		// The goal-amount flag is off even though the goal is 30.
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "Backstabbed";
	}
}
