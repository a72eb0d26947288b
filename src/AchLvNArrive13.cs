/*
 * Describes one achievement through constant overrides of GameAchievementBase. It counts the
 * NLv13ArriveCnt statistic to a goal of 3, with 300 money, the NLvArrive group and the Steam key
 * Keep.
 */
using UnityEngine;

public class AchLvNArrive13 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.NLv13ArriveCnt;
	}

	public override int GetGoalAmt()
	{
		return 3;
	}

	public override string GetAchDispName()
	{
		return "ach_arrive_n_13_3";
	}

	public override string GetAchDesc()
	{
		return "ach_arrive_n_13_3_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/Keep";
	}

	public override Color GetIconColor()
	{
		// Custom RGB color, alpha 1 from Unity's three-argument constructor, outside the bronze,
		// silver and gold helpers.
		return new Color(0.30588236f, 0.7372549f, 0.5058824f);
	}

	public override int GetAwardMoneyAmt()
	{
		return 300;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.NLvArrive;
	}

	public override bool ShouldShowGoalAmt()
	{
		// Hides the goal amount even though the goal is 3.
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "Keep";
	}
}
