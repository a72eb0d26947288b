/*
 * Defines a Stat-typed achievement met once the NLv8PassCnt statistic reaches 1, shown in the
 * NLvPass group with a silver icon and paying 200 stars.
 */
using UnityEngine;

public class AchLvNPassLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.NLv8PassCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_n_lv_2";
	}

	public override string GetAchDesc ()
	{
		return "ach_n_lv_2_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvPass";
	}

	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.NLvPass;
	}

	/// <summary>
	/// With a goal of 1 the bar could only read 0/1 or 1/1, so it is hidden.
	/// </summary>
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// GameRuntimeAchMgr.SetGotAchBySteam grants this entry when it receives this exact name.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "LevelPass_lv2";
	}

	#endregion
}
