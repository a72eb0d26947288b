/*
 * Defines a Stat-typed achievement met once BossMillipedeHardKillCnt reaches 1, the silver entry
 * of the BossMillipede group, paying 100 stars.
 */
using UnityEngine;

public class AchMillipedeLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossMillipedeHardKillCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_mini_lv2";
	}

	public override string GetAchDesc ()
	{
		return "ach_mini_lv2_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossMillipede";
	}

	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 100;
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
		return "MiniDark";
	}

	#endregion
}
