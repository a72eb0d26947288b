using UnityEngine;

/// <summary>
/// Gold NLvNoIjPass tier, earned when NLvAllNoStarPassCnt reaches 1, paying 200.
/// </summary>
public class AchLvNNoIjPassLv3 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.NLvAllNoStarPassCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_n_no_title_lv3";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_n_no_title_lv3_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvNTitle";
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
		return AchGroup.EAchGroup.NLvNoIjPass;
	}
	
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// Sync compares this key exactly and stops at the first match, so it must stay unique.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "LevelPass_noBand_lv3";
	}
	
	#endregion
}
