/*
 * Describes an NLvPass-group achievement through constant overrides of GameAchievementBase. It
 * pairs the NLv4PassCnt statistic with a goal of 1, a bronze icon, 200 money, a hidden goal amount
 * and the Steam key LevelPass_lv1.
 */
using UnityEngine;

public class AchLvNPassLv1 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.NLv4PassCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_n_lv_1";
	}

	public override string GetAchDesc()
	{
		return "ach_n_lv_1_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/NLvPass";
	}

	public override Color GetIconColor()
	{
		// Bronze comes from the base class helper, as in the other first-tier achievements here.
		return GameAchievementBase.GetBronzeColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.NLvPass;
	}

	public override bool ShouldShowGoalAmt()
	{
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "LevelPass_lv1";
	}
}
