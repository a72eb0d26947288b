using UnityEngine;

/// <summary>
/// Gold tier, earned when N13ToInjuredCnt reaches 1. It is grouped under MoneyHeritage rather than
/// NLvArrive, so GetAllAchGrouped buckets it with the Heritage achievements.
/// </summary>
public class AchLvNArrive13 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.N13ToInjuredCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_n_wound_lv1";
	}

	public override string GetAchDesc ()
	{
		return "ach_n_wound_lv1_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvWound";
	}

	public override Color GetIconColor ()
	{
		return GetGoldColor ();
	}

	public override int GetAwardMoneyAmt ()
	{
		return 300;
	}

	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.MoneyHeritage;
	}

	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	public override string GetSteamAchKey ()
	{
		return "LevelInjure_lv1";
	}

	#endregion
}
