/*
 * Describes one achievement and keeps its state in GameSave. Subclasses override the getters for
 * goal, statistic, text keys, icon, group and award, while the base supplies defaults and the
 * persistence logic. Progress comes either from a per-achievement saved counter or from a
 * GameStatistic item, chosen by GetAchAmountType. Three separate flags are stored: whether it was
 * achieved, its counter, and whether the award was taken.
 */
using UnityEngine;

public class GameAchievementBase
{
	/// <summary>
	/// Ind reads progress from this achievement's own saved counter; Stat reads it from the shared
	/// statistic named by GetRelStatItem.
	/// </summary>
	public enum EAchAmountType
	{
		Ind,
		Stat
	}

	public virtual EAchAmountType GetAchAmountType ()
	{
		return EAchAmountType.Ind;
	}

	public virtual GameStatistic.EItem GetRelStatItem ()
	{
		return GameStatistic.EItem.KillNum;
	}

	public virtual  int GetGoalAmt ()
	{
		return 1;
	}
	//is it shows completion bar e.g. 15/20
public virtual bool ShouldShowGoalAmt ()
	{
		return true;
	}

	public virtual string GetAchDispName ()
	{
		return "";
	}

	/// <summary>
	/// Resolves the key from GetAchDispName through JsonLocalization, so subclasses only supply the
	/// key.
	/// </summary>
	public virtual string GetAchLocalDispName ()
	{
		return JsonLocalization.GetLanText (GetAchDispName ());
	}

	public virtual string GetAchDesc ()
	{
		return "";
	}

	public virtual string GetAchLocalDesc ()
	{
		return JsonLocalization.GetLanText (GetAchDesc ());
	}

	public virtual string GetIconPath ()
	{
		return "";
	}

	public virtual Color GetIconColor ()
	{
		return Color.white;
	}

	public virtual AchGroup.EAchGroup	GetGroup()
	{
		return AchGroup.EAchGroup.None;
	}

	/// <summary>
	/// Derived from the runtime class name, so renaming a subclass changes its key and detaches its
	/// saved state.
	/// </summary>
	public virtual string GetAchSaveKey ()
	{
		return "ACH_" + this.GetType ().Name;
	}

	public virtual string GetAchAmtSaveKey ()
	{
		return "ACH_" + this.GetType ().Name + "_Amt";
	}

	/// <summary>
	/// For Ind the counter defaults to 0 when absent; for Stat the saved counter is ignored
	/// entirely.
	/// </summary>
	public virtual int GetProgressAmt ()
	{
		if (GetAchAmountType () == EAchAmountType.Ind) {
			return GameSave.GetInt (GetAchAmtSaveKey (), 0);
		}
		return GameStatistic.GetStatNumber (GetRelStatItem ());
	}

	/// <summary>
	/// Only compares progress with the goal and sets nothing; the achieved flag is written
	/// separately by SetGotAch.
	/// </summary>
	public bool HasGotGoal ()
	{
		if (GetProgressAmt () >= GetGoalAmt ()) {
			return true;
		}
		return false;
	}

	public bool HasGotAch ()
	{
		if (GameSave.GetInt (GetAchSaveKey (), 0) > 0) {
			return true;
		}
		return false;
	}

	public  void SetGotAch ()
	{
		GameSave.SetInt (GetAchSaveKey (), 1);
	}

	/// <summary>
	/// Writes to the Ind counter key; for a Stat achievement the base value read is the statistic,
	/// e.g. stat 5 plus 2 stores 7 under the Amt key.
	/// </summary>
	public void AddProgressAmt (int addition)
	{
		int amt = GetProgressAmt ();
		GameSave.SetInt (GetAchAmtSaveKey (), amt + addition);
	}

	public virtual bool ShouldShowNotAchieved ()
	{
		return true;
	}

	public virtual string GetAchAwardGotSaveKey ()
	{
		return "ACH_" + this.GetType ().Name + "_Award";
	}

	public virtual int GetAwardMoneyAmt ()
	{
		return 500;
	}

	public bool HasTokenAward ()
	{
		return GameSave.GetInt (GetAchAwardGotSaveKey (), 0) > 0;
	}

	/// <summary>
	/// The award flag makes this pay once; a second call returns before AddStars.
	/// </summary>
	public void TakeAward ()
	{
		if (HasTokenAward ()) {
			return;
		}
		GameSave.SetInt (GetAchAwardGotSaveKey (), 1);
		GameGlobalData.AddStars (GetAwardMoneyAmt ());
	}

	public static Color GetBronzeColor ()
	{
		return new Color (0.827451f, 0.654902f, 0.5176471f);
	}

	public static Color	GetSilverColor ()
	{
		return new Color (0.8235294f, 0.99215686f, 0.99215686f);
	}

	public static Color GetGoldColor ()
	{
		return new Color (0.98039216f, 0.85490197f, 0.37254903f);
	}

	public static Color GetLegendColor ()
	{
		return new Color (1.0f, 0.2f, 0.2509804f);
	}

	/// <summary>
	/// Null means no Steam name; GameRuntimeAchMgr.SetGotAchBySteam skips null or empty keys.
	/// </summary>
	public virtual string GetSteamAchKey ()
	{
		return null;
	}
}
