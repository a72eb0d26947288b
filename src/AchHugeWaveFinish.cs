/*
 * Describes one achievement through constant overrides of GameAchievementBase. It counts the
 * FinishHugeWave statistic to a goal of 3, with a silver icon, an award of 500 money, and the
 * HugeWave group and Steam key.
 */
using UnityEngine;

public class AchHugeWaveFinish : GameAchievementBase
{
	public override GameAchievementBase.EAchAmountType GetAchAmountType()
	{
		return GameAchievementBase.EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem()
	{
		return GameStatistic.EItem.FinishHugeWave;
	}

	public override int GetGoalAmt()
	{
		return 3;
	}

	public override string GetAchDispName()
	{
		return "ach_huge_wave";
	}

	public override string GetAchDesc()
	{
		return "ach_huge_wave_desc";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Ach/HugeWave";
	}

	public override Color GetIconColor()
	{
		return GameAchievementBase.GetSilverColor();
	}

	public override int GetAwardMoneyAmt()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup()
	{
		return AchGroup.EAchGroup.HugeWave;
	}

	public override bool ShouldShowGoalAmt()
	{
		// Returns true for this flag, unlike most achievements here that override it to false.
		return true;
	}

	public override string GetSteamAchKey()
	{
		return "HugeWave";
	}
}
