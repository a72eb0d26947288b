/*
 * Describes the lower of two MoneyHeritage-group achievements through constant overrides of
 * GameAchievementBase. It pairs the GotMoneyOver2000Cnt statistic with a goal of 1, a silver icon,
 * a hidden goal amount and the Steam key Money_lv1.
 */
using UnityEngine;

public class AchHeritageLv1 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.GotMoneyOver2000Cnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_great_heritage_lv1";
	}

	public override string GetAchDesc()
	{
		return "ach_great_heritage_lv1_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/moneystack";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetSilverColor();
	}

	public override int GetAwardMoneyAmt()
	{
		// Grants no money, like AchHeritageLv2, so the only reward set here is the achievement
		// itself.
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
		return "Money_lv1";
	}
}
