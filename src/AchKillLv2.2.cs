using UnityEngine;

/// <summary>
/// Silver Kill tier at 1000 KillNum. It shares the KillNum list with Lv1 and Lv3, so one statistic
/// update can grant several tiers.
/// </summary>
public class AchKillLv2 : GameAchievementBase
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
		return 1000;
	}

	public override string GetAchDispName ()
	{
		return "ach_kill_lv2";
	}

	public override string GetAchDesc ()
	{
		return "ach_kill_lv2_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Bullet";
	}

	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 500;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.Kill;
	}

	#endregion
}
