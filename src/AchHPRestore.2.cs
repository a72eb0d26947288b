using UnityEngine;

/// <summary>
/// Silver tier at 30 UseHpRestoreCnt, grouped as UseHPRestoreCnt. The stat and group names spell
/// "Hp" in different case, so match each exactly.
/// </summary>
public class AchHPRestore : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.UseHpRestoreCnt;
	}

	public override int GetGoalAmt ()
	{
		return 30;
	}

	public override string GetAchDispName ()
	{
		return "ach_doctor";
	}

	public override string GetAchDesc ()
	{
		return "ach_doctor_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/HPRestore";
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
		return AchGroup.EAchGroup.UseHPRestoreCnt;
	}

	public override string GetSteamAchKey ()
	{
		return "Doctor";
	}

	#endregion
}
