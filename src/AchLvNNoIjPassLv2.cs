/*
 * Describes the middle NLvNoIjPass-group achievement through constant overrides of
 * GameAchievementBase. It pairs the NLvNoIj10PassCnt statistic with a goal of 1, a silver icon,
 * 1000 money and a hidden goal amount.
 */
using UnityEngine;

public class AchLvNNoIjPassLv2 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.NLvNoIj10PassCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_no_damage_n_10";
	}

	public override string GetAchDesc()
	{
		return "ach_no_damage_n_10_desc";
	}

	public override string GetIconPath()
	{
		// Same icon path across all three NLvNoIjPass tiers; bronze, silver and gold colors mark
		// the tier.
		return "Sprites/UI/Icons/Ach/NLvNoIjPass";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetSilverColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 1000;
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
		return "Easy_lv2";
	}
}
