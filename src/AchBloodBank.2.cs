using UnityEngine;

/// <summary>
/// Gold BloodBank tier at 50 BankDrawBloodCnt, paying 500. The base goal display stays on, so
/// partial progress such as 20/50 shows.
/// </summary>
public class AchBloodBank : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BankDrawBloodCnt;
	}

	public override int GetGoalAmt ()
	{
		return 50;
	}

	public override string GetAchDispName ()
	{
		return "ach_blood";
	}

	public override string GetAchDesc ()
	{
		return "ach_blood_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Bank";
	}

	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.BloodBank;
	}
	
	public override string GetSteamAchKey ()
	{
		return "BloodBank";
	}

	#endregion
}
