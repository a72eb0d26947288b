/*
 * Defines the gold tier of the PlayTimes group: a Stat-typed achievement met at 100 plays and
 * paying 1500 stars.
 */
using UnityEngine;

public class AchPlayLv3 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	/// <summary>
	/// AchPlayLv1 and AchPlayLv2 share this statistic, so all three sit in one list in
	/// GameRuntimeAchMgr.StatTypeNotGotDict.
	/// </summary>
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.PlayTimes;
	}

	/// <summary>
	/// The base default shows progress against this goal, e.g. 60/100.
	/// </summary>
	public override int GetGoalAmt ()
	{
		return 100;
	}

	public override string GetAchDispName ()
	{
		return "ach_play_lv3";
	}

	public override string GetAchDesc ()
	{
		return "ach_play_lv3_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Fist";
	}

	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 1500;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.PlayTimes;
	}

	public override string GetSteamAchKey ()
	{
		return "Skilled_lv3";
	}

	#endregion
}
