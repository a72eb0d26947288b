/*
 * Unlocks mission equipment once the maximum completed level reaches 7. The unlock only shows a
 * localized no-item tip; DoUnlockThings is empty.
 */
using UnityEngine;

public class MissionEquipLock : GameLock
{
	public override void DoUnlockThings ()
	{
	}

	public override void DoUnlockDisp ()
	{
		MonoSingleton<UICanvas>.Instance.UnlockTips.
		    ShowUnlockNoItem (JsonLocalization.GetLanText ("lck_mission_equip"));
	}

	public override bool CanUnlock ()
	{
		if (MissionModeCtrl.GetMaxCompletedLevel () >= 7) {
			return true;
		}
		return false;
	}

	public override string GetUnlockTip ()
	{
		return "lcktip_mission_equip";
	}
}
