/*
 * Routes game events to handlers; on MissionComplete it builds three unlock checks and runs each
 * in turn. Each GameLock.CheckOrUnlock tests its own saved flag and condition, so the checks do
 * not depend on one another.
 */
using UnityEngine;

public class GameEventDealer : MonoBehaviour
{
	public static void DealEvent (GameEventsDef.EEvent eventsDef)
	{
		if (eventsDef == GameEventsDef.EEvent.MissionComplete) {
			DealMissionComplete ();
		}
	}

	public static void DealMissionComplete ()
	{
		MachineGunLock machineGunLock = new MachineGunLock ();
		machineGunLock.CheckOrUnlock ();

		SkillFlareLock skillFlareLock = new SkillFlareLock ();
		skillFlareLock.CheckOrUnlock ();

		MissionEquipLock missionEquipLock = new MissionEquipLock ();
		missionEquipLock.CheckOrUnlock ();
	}
}
