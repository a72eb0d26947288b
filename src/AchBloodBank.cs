/*
 * Describes one achievement through constant overrides of GameAchievementBase. It ties the Stat
 * amount type to the InjuredCnt statistic, with a goal of 1000 and an award of 200 money.
 */
using UnityEngine;

public class AchBloodBank : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.InjuredCnt;
	}

	public override int GetGoalAmt()
	{
		return 1000;
	}

	public override string GetAchDispName()
	{
		return "ach_blood_bank";
	}

	public override string GetAchDesc()
	{
		return "ach_blood_bank_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/BloodBank";
	}

	public override Color GetIconColor()
	{
		// Uses Unity's built-in Color.red rather than the base class's bronze, silver or gold
		// helpers.
		return Color.red;
	}

	public override int GetAwardMoneyAmt()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.BloodBank;
	}

	public override string GetSteamAchKey()
	{
		return "BloodBank";
	}
}
