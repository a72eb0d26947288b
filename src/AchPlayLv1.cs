/*
 * Defines the bronze tier of the PlayTimes group: a Stat-typed achievement met at 10 plays and
 * paying 500 stars.
 */
using UnityEngine;

public class AchPlayLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	/// <summary>
	/// AchPlayLv2 and AchPlayLv3 share this statistic, so all three sit in one list in
	/// GameRuntimeAchMgr.StatTypeNotGotDict.
	/// </summary>
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.PlayTimes;
	}

	/// <summary>
	/// The base default shows progress against this goal, e.g. 4/10.
	/// </summary>
	public override int GetGoalAmt ()
	{
		return 10;
	}

	public override string GetAchDispName ()
	{
		return "ach_play_lv1";
	}

	public override string GetAchDesc ()
	{
		return "ach_play_lv1_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Fist";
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
		return AchGroup.EAchGroup.PlayTimes;
	}

	public override string GetSteamAchKey ()
	{
		return "Skilled_lv1";
	}
	#endregion
}
