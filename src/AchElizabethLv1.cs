/*
 * Describes the first of two BossLizard-group achievements through constant overrides of
 * GameAchievementBase. It counts the BossLizardNormalKillCnt statistic to a goal of 1, with a
 * bronze icon and the Steam key Elizabeth.
 */
using UnityEngine;

public class AchElizabethLv1 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.BossLizardNormalKillCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_elizabeth_lv1";
	}

	public override string GetAchDesc()
	{
		return "ach_elizabeth_lv1_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/BossLizard";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetBronzeColor();
	}

	public override int GetAwardMoneyAmt()
	{
		// Pays more than the 100 given by AchElizabethLv2, which uses the BossLizardHardKillCnt
		// statistic instead.
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.BossLizard;
	}

	public override bool ShouldShowNotAchieved()
	{
		return false;
	}

	public override string GetSteamAchKey()
	{
		return "Elizabeth";
	}
}
