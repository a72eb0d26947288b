/*
 * Describes one achievement through constant overrides of GameAchievementBase. It counts the
 * UseHPRestoreCnt statistic under the Stat amount type to a goal of 20, with 200 money and the
 * UseHPRestoreCnt group.
 */
using UnityEngine;

public class AchHPRestore : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.UseHPRestoreCnt;
	}

	public override int GetGoalAmt()
	{
		return 20;
	}

	public override string GetAchDispName()
	{
		return "ach_hp_restore";
	}

	public override string GetAchDesc()
	{
		return "ach_hp_restore_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/HPRestore";
	}

	public override Color GetIconColor()
	{
		// Custom RGB color; Unity's three-argument constructor leaves alpha at 1.
		return new Color(0.8352941f, 0.5411765f, 0.34901962f);
	}

	public override int GetAwardMoneyAmt()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.UseHPRestoreCnt;
	}

	public override string GetSteamAchKey()
	{
		return "HPRestore";
	}
}
