/*
 * Defines a Stat-typed achievement met once BossPunkHardKillCnt reaches 1, the silver entry of the
 * BossPunk group, paying 100 stars.
 */
using UnityEngine;

public class AchPunk30KLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossPunkHardKillCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_punk_lv2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_punk_lv2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossPunk";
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
		return AchGroup.EAchGroup.BossPunk;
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
		return "WYL30KDark";
	}
	
	#endregion
}
