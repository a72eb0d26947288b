/*
 * Describes the top NLvNoIjPass-group achievement through constant overrides of
 * GameAchievementBase. It pairs the NLvNoIjAllPassCnt statistic with a goal of 1, a gold icon,
 * 1500 money and a hidden goal amount.
 */
using UnityEngine;

public class AchLvNNoIjPassLv3 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		// Unlike the two lower tiers, this statistic name carries All instead of a number.
		return GameStatistic.EItem.NLvNoIjAllPassCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_no_damage_n_13";
	}

	public override string GetAchDesc()
	{
		return "ach_no_damage_n_13_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/NLvNoIjPass";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetGoldColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 1500;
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
		return "Easy_lv3";
	}
}
