/*
 * Defines a Stat-typed achievement met once BossWolfKingNormalKillCnt reaches 1, the bronze entry
 * of the BossWolfKing group, paying 500 stars.
 */
using UnityEngine;

public class AchWolfKingLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossWolfKingNormalKillCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_wolfking_lv1";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_wolfking_lv1_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossWolfKing";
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
