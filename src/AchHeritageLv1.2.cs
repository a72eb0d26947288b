using UnityEngine;

/// <summary>
/// Silver MoneyHeritage tier at 1000 MoneyCollect. Lv2 reads the same statistic with a goal of
/// 5000.
/// </summary>
public class AchHeritageLv1 : GameAchievementBase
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
		return 1000;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_heritage";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_heritage_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvPass";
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
