/*
 * Defines a Stat-typed achievement met once NoHpRegenGotDarkEndLevelCnt reaches 1, the gold entry
 * of the NoHPRegenToTheEndCnt group, paying 800 stars.
 */
using UnityEngine;

public class AchNinjaLv2 : GameAchievementBase
{

	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.NoHpRegenGotDarkEndLevelCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_ninja_lv2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_ninja_lv2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Ninja";
	}
	
	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 800;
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
		return "Ninja_lv2";
	}
	
	#endregion
}
