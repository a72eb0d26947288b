/*
 * Defines a Stat-typed achievement met once BossWolfKingHardKillCnt reaches 1, the silver entry of
 * the BossWolfKing group, paying 100 stars.
 */
using UnityEngine;

public class AchWolfKingLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossWolfKingHardKillCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_wolfking_lv2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_wolfking_lv2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossWolfKing";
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
		return AchGroup.EAchGroup.BossWolfKing;
	}
	
	/// <summary>
	/// With no GetSteamAchKey override it inherits null, so GameRuntimeAchMgr.SetGotAchBySteam
	/// never matches it.
	/// </summary>
	public override bool ShouldShowNotAchieved ()
	{
		return false;
	}
	
	#endregion
}
