using UnityEngine;

/// <summary>
/// Bronze tier at 500 KillDarkCnt, paying 100. It is grouped under AllLightOn, so GetAllAchGrouped
/// buckets it there rather than with Kill.
/// </summary>
public class AchDarkHate : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.KillDarkCnt;
	}

	public override int GetGoalAmt ()
	{
		return 500;
	}

	public override string GetAchDispName ()
	{
		return "ach_exterminator";
	}

	public override string GetAchDesc ()
	{
		return "ach_exterminator_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Exterminator";
	}

	public override Color GetIconColor ()
	{
		return GetBronzeColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 100;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.AllLightOn;
	}
	
	public override string GetSteamAchKey ()
	{
		return "Hate_Dark";
	}

	#endregion
}
