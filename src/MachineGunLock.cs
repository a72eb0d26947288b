/*
 * Unlocks the machine gun once MissionModeCtrl reports a completed level of at least 3. The unlock
 * writes weapon ids into GuardPlayerEquipment's two slots and shows an unlock tip with a
 * WIMachineGun item.
 */
using UnityEngine;

public class MachineGunLock : GameLock
{
	public override void DoUnlockThings ()
	{
		GuardPlayerEquipment.WeaponSlot0 = "WIMachineGun";	
		GuardPlayerEquipment.WeaponSlot1 = "WIRifleGun";	
	}

	public override void DoUnlockDisp ()
	{
		WIMachineGun wi = new WIMachineGun ();
		MonoSingleton<UICanvas>.Instance.UnlockTips.ShowUnlockWithItem (wi);
	}

	public override bool CanUnlock ()
	{
		if (MissionModeCtrl.GetMaxCompletedLevel () >= 3) {
			return true;
		}
		return false;
	}

	public override string GetUnlockTip ()
	{
		return "lcktip_machine_gun";
	}
}
