/*
 * Describes the higher MoneyHeritage-group achievement through constant overrides of
 * GameAchievementBase. It pairs the GotMoneyOver5000Cnt statistic with a goal of 1, a gold icon
 * and a hidden goal amount.
 */
using UnityEngine;

public class AchHeritageLv2 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.GotMoneyOver5000Cnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_great_heritage_lv2";
	}

	public override string GetAchDesc()
	{
		return "ach_great_heritage_lv2_desc";
	}

	public override string GetIconPath()
	{
		// Shares this icon path with AchHeritageLv1; the two differ in color and statistic.
		return "Sprites/UI/Icons/Ach/moneystack";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetGoldColor();
	}

	public override int GetAwardMoneyAmt()
	{
		// Zero money award, matching AchHeritageLv1.
		return 0;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.MoneyHeritage;
	}

	public override bool ShouldShowGoalAmt()
	{
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "Money_lv2";
	}
}
