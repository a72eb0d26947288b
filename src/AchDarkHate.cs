/*
 * Describes a one-time achievement through constant overrides of GameAchievementBase. It is linked
 * to the AllLightOn statistic with a goal of 1, a gold icon color and 100 money, under the
 * AllLightOn group. Its display keys and Steam key use names that differ from the class name.
 */
using UnityEngine;

public class AchDarkHate : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.AllLightOn;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_no_dark";
	}

	public override string GetAchDesc()
	{
		return "ach_no_dark_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/lightbulb";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetGoldColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 100;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.AllLightOn;
	}

	public override bool ShouldShowGoalAmt()
	{
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "DispelDarkness";
	}
}
