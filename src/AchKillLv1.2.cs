using UnityEngine;

/// <summary>
/// Bronze Kill tier at 100 KillNum, paying 200. It has no platform key override, so sync never
/// matches it.
/// </summary>
public class AchKillLv1 : GameAchievementBase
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
		return 100;
	}

	public override string GetAchDispName ()
	{
		return "ach_kill_lv1";
	}

	public override string GetAchDesc ()
	{
		return "ach_kill_lv1_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/Bullet";
	}

	public override Color GetIconColor ()
	{
		return GetBronzeColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 200;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.Kill;
	}

	#endregion
}
