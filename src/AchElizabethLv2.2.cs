using UnityEngine;

/// <summary>
/// Silver BossLizard tier, earned by one BossLizardHardKillCnt, paying 100. Save keys come from the
/// class name, so renaming the class resets it.
/// </summary>
public class AchElizabethLv2 : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase
	
	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}
	
	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.BossLizardHardKillCnt;
	}
	
	public override int GetGoalAmt ()
	{
		return 1;
	}
	
	public override string GetAchDispName ()
	{
		return "ach_eliza_lv2";
	}
	
	public override string GetAchDesc ()
	{
		return "ach_eliza_lv2_desc";
	}
	
	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/BossLizard";
	}
	
	public override Color GetIconColor ()
	{
		return GetSilverColor ();
	}
	
	public override int GetAwardMoneyAmt ()
	{
		return 100;
	}
	
	public override AchGroup.EAchGroup GetGroup ()
	{
		return AchGroup.EAchGroup.BossLizard;
	}
	
	public override bool ShouldShowNotAchieved ()
	{
		return false;
	}
	
	/// <summary>
	/// Sync compares this key exactly with the platform name, so it must stay unique.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "ElizaDark";
	}
	
	#endregion	
}
