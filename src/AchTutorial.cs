/*
 * Defines a Stat-typed achievement met once PassTutorialCnt reaches 1, in the PassTutorialCnt
 * group with a silver icon.
 */
using UnityEngine;

public class AchTutorial : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.PassTutorialCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_diploma";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_diploma_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Permit";
	}
	
	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}
	
	/// <summary>
	/// Zero, so both TakeAward and the runtime grant in GameRuntimeAchMgr add no stars for this
	/// entry.
	/// </summary>
	public override int GetAwardMoneyAmt ()
	{
		return 0;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.PassTutorialCnt;
	}
	
	/// <summary>
	/// With a goal of 1 the bar could only read 0/1 or 1/1, so it is hidden.
	/// </summary>
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	public override string GetSteamAchKey ()
	{
		return "OperatorLicense";
	}

	#endregion
}
