/*
 * Defines a Stat-typed achievement met when DefenseAvoidInjuryCnt reaches 30, with a gold icon in
 * the DefenseAvoidInjuryCnt group, paying 200 stars.
 */
using UnityEngine;

public class AchStrictDefense : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.DefenseAvoidInjuryCnt;
	}

	public override int GetGoalAmt ()
	{
		// Since ShouldShowGoalAmt keeps the base default of true, progress shows as e.g. 15/30.
		return 30;
	}

	public override string GetAchDispName ()
	{
		return "ach_protect";
	}

	public override string GetAchDesc ()
	{
		return "ach_protect_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/StrictDefense";
	}

	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.DefenseAvoidInjuryCnt;
	}
	
	/// <summary>
	/// GameRuntimeAchMgr.SetGotAchBySteam grants this entry when it receives this exact name.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "Impenetrable";
	}

	#endregion
}
