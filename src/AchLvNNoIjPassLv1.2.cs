using UnityEngine;

/// <summary>
/// Bronze NLvNoIjPass tier, earned when NNoTitlePassCnt reaches 1, paying 200. Save keys come from
/// the class name.
/// </summary>
public class AchLvNNoIjPassLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.NNoTitlePassCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_n_no_title_lv1";
	}

	public override string GetAchDesc ()
	{
		return "ach_n_no_title_lv1_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/NLvNTitle";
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
		return AchGroup.EAchGroup.NLvNoIjPass;
	}

	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// Must match the platform name exactly and be unique, because sync stops at the first match.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "LevelPass_noBand_lv1";
	}

	#endregion

}
