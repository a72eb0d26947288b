/*
 * Defines a Stat-typed achievement met once NoHPRegenGotNormalEndLevelCnt reaches 1, the silver
 * entry of the NoHPRegenToTheEndCnt group, paying 500 stars.
 */
using UnityEngine;

public class AchNinjaLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.NoHPRegenGotNormalEndLevelCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_ninja_lv1";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_ninja_lv1_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Ninja";
	}
	
	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 500;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.NoHPRegenToTheEndCnt;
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
		return "Ninja_lv1";
	}
	
	#endregion
}
