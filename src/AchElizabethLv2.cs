/*
 * Describes the second BossLizard-group achievement through constant overrides of
 * GameAchievementBase. It pairs the BossLizardHardKillCnt statistic with a goal of 1, a silver
 * icon, 100 money and the Steam key ElizabethDark.
 */
using UnityEngine;

public class AchElizabethLv2 : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.BossLizardHardKillCnt;
	}

	public override int GetGoalAmt()
	{
		return 1;
	}

	public override string GetAchDispName()
	{
		return "ach_elizabeth_lv2";
	}

	public override string GetAchDesc()
	{
		return "ach_elizabeth_lv2_desc";
	}

	public override string GetIconPath()
	{
		// Same icon path as AchElizabethLv1, so only the icon color differs between the two.
		return "Sprites/UI/Icons/Ach/BossLizard";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetSilverColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 100;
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
		return "ElizabethDark";
	}
}
