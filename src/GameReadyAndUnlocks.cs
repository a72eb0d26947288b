/*
 * Defines content locks. SkillFlareLock opens once the highest completed mission level reaches 6.
 * It then puts the flashlight skill into slot 0 and shows an unlock tip with that item.
 * GameContentLock keeps an unlocked flag in the save, keyed by class name, and returns localized
 * tip texts. HardDiffiicultyLock only supplies its tip keys, and RuntimeStatLockDealer has no
 * members.
 */
using DG.Tweening;
using UnityEngine;

public class SkillFlareLock : GameLock
{
	public override void DoUnlockThings()
	{
		GuardPlayerEquipment.SkillSlot0 = "SIFlashLight";
	}

	public override void DoUnlockDisp()
	{
		SIFlashLight sIFlashLight = new SIFlashLight();
		MonoSingleton<UICanvas>.Instance.UnlockTips.ShowUnlockWithItem(sIFlashLight);
	}

	public override bool CanUnlock()
	{
		// Levels 6 and above qualify, so completing level 5 is not enough.
		if (MissionModeCtrl.GetMaxCompletedLevel() >= 6)
		{
			return true;
		}
		return false;
	}

	public override string GetUnlockTip()
	{
		return "lcktip_skill_flare";
	}
}


public class GameContentLock
{
	public virtual string GetUnlockTip()
	{
		return "";
	}

	public string GetUnlockTipLocalLan()
	{
		return JsonLocalization.GetLanText(GetUnlockTip());
	}

	public virtual string GetUnlockedTip()
	{
		return "";
	}

	public string GetUnlockedTipLocalLan()
	{
		return JsonLocalization.GetLanText(GetUnlockedTip());
	}

	public string GetLockSaveKey()
	{
		// For HardDiffiicultyLock the key is "LCK2_HardDiffiicultyLock". Renaming a subclass
		// changes its key, so earlier saved unlocks would no longer be found.
		return "LCK2_" + GetType().Name;
	}

	public bool HasUnlocked()
	{
		// An absent key reads as 0, which means locked.
		return GameSave.GetInt(GetLockSaveKey(), 0) > 0;
	}

	public void SetUnlocked()
	{
		GameSave.SetInt(GetLockSaveKey(), 1);
	}
}


public class HardDiffiicultyLock : GameContentLock
{
	public override string GetUnlockTip()
	{
		return "lcktip_hard_difficulty";
	}

	public override string GetUnlockedTip()
	{
		return "unlcktip_hard_difficulty";
	}
}


public class RuntimeStatLockDealer
{
}
