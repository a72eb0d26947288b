/*
 * Describes the first of three Kill-group achievements through constant overrides of
 * GameAchievementBase, all on the KillNum statistic. This tier sets a goal of 3000, a bronze icon
 * and 500 money.
 */
using UnityEngine;

public class AchKillLv1 : GameAchievementBase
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
		// Lowest of the three goals; AchKillLv2 and AchKillLv3 use 20000 and 100000.
		return 3000;
	}

	public override string GetAchDispName()
	{
		return "ach_kill_lv1";
	}

	public override string GetAchDesc()
	{
		return "ach_kill_lv1_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/AchKill";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetBronzeColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.Kill;
	}

	public override string GetSteamAchKey()
	{
		return "Kill_lv1";
	}
}
