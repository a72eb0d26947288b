using UnityEngine;

/// <summary>
/// Gold MoneyHeritage tier at 5000 MoneyCollect. The goal bar is hidden even though the goal is
/// large.
/// </summary>
public class AchHeritageLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.MoneyCollect;
	}
	
	public override int GetGoalAmt ()
	{
		return 5000;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_heritage_2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_heritage_2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvPass";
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
		return AchGroup.EAchGroup.MoneyHeritage;
	}
	
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// With an empty key, sync skips this achievement, so it is never granted from the platform.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "";
	}
	
	#endregion
}
