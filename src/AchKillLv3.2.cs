using UnityEngine;

/// <summary>
/// Gold Kill tier at 10000 KillNum, paying 1000. It keeps the base goal display, so progress shows
/// against 10000.
/// </summary>
public class AchKillLv3 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.KillNum;
	}
	
	public override int GetGoalAmt ()
	{
		return 10000;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_kill_lv3";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_kill_lv3_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Bullet";
	}
	
	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 1000;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.Kill;
	}
	
	#endregion
}
