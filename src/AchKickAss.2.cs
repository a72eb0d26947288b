using UnityEngine;

/// <summary>
/// Silver tier, earned when InjuredFromBehindCnt reaches 1, paying 200.
/// </summary>
public class AchKickAss : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.InjuredFromBehindCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_kick_back";
	}

	public override string GetAchDesc ()
	{
		return "ach_kick_back_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NormalEnemy";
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
		return AchGroup.EAchGroup.InjuredFromBehindCnt;
	}

	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}

	/// <summary>
	/// Sync compares this key exactly with the platform name and stops at the first match, so keep
	/// it unique.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "KickBack";
	}

	#endregion
}
