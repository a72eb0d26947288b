/*
 * Defines the silver tier of the PlayTimes group: a Stat-typed achievement met at 50 plays and
 * paying 1000 stars.
 */
using UnityEngine;

public class AchPlayLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	/// <summary>
	/// AchPlayLv1 and AchPlayLv3 share this statistic, so all three sit in one list in
	/// GameRuntimeAchMgr.StatTypeNotGotDict.
	/// </summary>
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.PlayTimes;
	}

	/// <summary>
	/// The base default shows progress against this goal, e.g. 12/50.
	/// </summary>
	public override int GetGoalAmt ()
	{
		return 50;
	}

	public override string GetAchDispName ()
	{
		return "ach_play_lv2";
	}

	public override string GetAchDesc ()
	{
		return "ach_play_lv2_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Fist";
	}

	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 1000;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.PlayTimes;
	}

	public override string GetSteamAchKey ()
	{
		return "Skilled_lv2";
	}
	
	#endregion
}
