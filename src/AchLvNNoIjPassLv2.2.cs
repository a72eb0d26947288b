using UnityEngine;

/// <summary>
/// Silver NLvNoIjPass tier, earned when N8NoTitlePassCnt reaches 1. It pays the same 200 as the
/// other tiers.
/// </summary>
public class AchLvNNoIjPassLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.N8NoTitlePassCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_n_no_title_lv2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_n_no_title_lv2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvNTitle";
	}
	
	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 200;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.NLvNoIjPass;
	}
	
	/// <summary>
	/// The goal bar is hidden because a goal of 1 would only show 0/1 or 1/1.
	/// </summary>
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	public override string GetSteamAchKey ()
	{
		return "LevelPass_noBand_lv2";
	}
	
	#endregion
}
