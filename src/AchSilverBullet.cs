/*
 * Defines a Stat-typed achievement met the first time AbilitySilverBulletUseCnt reaches 1, in the
 * SilverBullet group with a silver icon, paying 200 stars.
 */
using UnityEngine;

public class AchSilverBullet : GameAchievementBase
{
	#region implemented abstract members of GameAchievementBase

	public override EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Stat;
	}

	public override GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.AbilitySilverBulletUseCnt;
	}

	public override int GetGoalAmt ()
	{
		return 1;
	}

	public override string GetAchDispName ()
	{
		return "ach_silver_bullet";
	}

	public override string GetAchDesc ()
	{
		return "ach_silver_bullet_desc";
	}

	public override string GetIconPath ()
	{
		return "Sprites/UI/Icons/Ach/SilverBullet";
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
		return AchGroup.EAchGroup.SilverBullet;
	}
	
	/// <summary>
	/// With a goal of 1 the bar could only read 0/1 or 1/1, so it is hidden.
	/// </summary>
	public override bool ShouldShowGoalAmt ()
	{
		return false;
	}
	
	/// <summary>
	/// GameRuntimeAchMgr.SetGotAchBySteam grants this entry when it receives this exact name.
	/// </summary>
	public override string GetSteamAchKey ()
	{
		return "SilverBullet";
	}

	#endregion
}
