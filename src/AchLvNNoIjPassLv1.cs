/*
 * Describes the first of three NLvNoIjPass-group achievements through constant overrides of
 * GameAchievementBase. Each tier watches its own statistic with a goal of 1; this one uses
 * NLvNoIj6PassCnt, a bronze icon and 500 money.
 */
using UnityEngine;

public class AchLvNNoIjPassLv1 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.NLvNoIj6PassCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_no_damage_n_6";
	}

	public override string GetAchDesc()
	{
		return "ach_no_damage_n_6_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/NLvNoIjPass";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetBronzeColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.NLvNoIjPass;
	}

	public override bool ShouldShowGoalAmt()
	{
		return false;
	}

	public override string GetSteamAchKey()
	{
		// Steam keys across the three tiers run Easy_lv1, Easy_lv2 and Easy_lv3.
		return "Easy_lv1";
	}
}
