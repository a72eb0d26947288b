/*
 * Defines a Stat-typed achievement met once BossMillipedeNormalKillCnt reaches 1, the bronze entry
 * of the BossMillipede group, paying 500 stars.
 */
using UnityEngine;

public class AchMillipedeLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossMillipedeNormalKillCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_mini_lv1";
	}

	public override string GetAchDesc ()
	{
		return "ach_mini_lv1_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossMillipede";
	}

	public override Color GetIconColor ()
	{
		return GetBronzeColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.BossMillipede;
	}

	/// <summary>
	/// Overrides the base default of true for the not-achieved display.
	/// </summary>
	public override bool ShouldShowNotAchieved ()
	{
		return false;
	}

	/// <summary>
	/// GameRuntimeAchMgr.SetGotAchBySteam grants this entry when it receives this exact name.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "Mini";
	}

	#endregion
}
