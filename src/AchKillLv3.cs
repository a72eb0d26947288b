/*
 * Describes the top Kill-group achievement through constant overrides of GameAchievementBase. It
 * uses the KillNum statistic with a goal of 100000, a gold icon and the largest kill award of 1500
 * money.
 */
using UnityEngine;

public class AchKillLv3 : GameAchievementBase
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
		// The tiers on the shared statistic climb 3000, 20000, 100000.
		return 100000;
	}

	public override string GetAchDispName()
	{
		return "ach_kill_lv3";
	}

	public override string GetAchDesc()
	{
		return "ach_kill_lv3_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/AchKill";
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
		return AchGroup.EAchGroup.Kill;
	}

	public override string GetSteamAchKey()
	{
		return "Kill_lv3";
	}
}
