using UnityEngine;

/// <summary>
/// Gold HugeWave tier, earned when ArcadeModeFinishGoal reaches 1, paying 200.
/// </summary>
public class AchHugeWaveFinish : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.ArcadeModeFinishGoal;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_huge_wave";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_huge_wave_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/HugeWave";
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
		return AchGroup.EAchGroup.HugeWave;
	}
	
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// Sync matches this key exactly and stops at the first match, so it must stay unique.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "XNUser_Wave_Jungle";
	}
	#endregion
}
