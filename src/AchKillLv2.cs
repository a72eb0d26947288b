/*
 * Describes the middle Kill-group achievement through constant overrides of GameAchievementBase.
 * It uses the same KillNum statistic as the other two tiers, with a goal of 20000, a silver icon
 * and 1000 money.
 */
using UnityEngine;

public class AchKillLv2 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.KillNum;
	}

	public override int GetGoalAmt()
	{
		return 20000;
	}

	public override string GetAchDispName()
	{
		return "ach_kill_lv2";
	}

	public override string GetAchDesc()
	{
		return "ach_kill_lv2_desc";
	}

	public override string GetIconPath()
	{
		// Same icon path as the other two kill tiers; the color marks the tier.
		return "Sprites/UI/Icons/Ach/AchKill";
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
		return AchGroup.EAchGroup.Kill;
	}

	public override string GetSteamAchKey()
	{
		return "Kill_lv2";
	}
}
