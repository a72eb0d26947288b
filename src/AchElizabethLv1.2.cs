using UnityEngine;

/// <summary>
/// Bronze BossLizard tier, earned by one BossLizardNormalKillCnt. It pays 500, more than the hard
/// tier's 100.
/// </summary>
public class AchElizabethLv1 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossLizardNormalKillCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_eliza_lv1";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_eliza_lv1_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossLizard";
	}
	
	public override Color GetIconColor ()
	{
		return GetBronzeColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 500;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.BossLizard;
	}
	
	/// <summary>
	/// Overrides the base default of true, as the other boss tiers do.
	/// </summary>
	public override bool ShouldShowNotAchieved ()
	{
		return false;
	}
	
	public override string GetSteamAchKey ()
	{
		return "Eliza";
	}
	
	#endregion
}
