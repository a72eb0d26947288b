/*
 * Base for one-time unlocks stored in GameSave under a key built from the class name.
 * CheckOrUnlock asks HasUnlocked then CanUnlock, and Unlock runs the effects, saves the flag, then
 * shows the display.
 */
using UnityEngine;

public class GameLock
{
	public virtual string GetSaveKey ()
	{
		return "LCK_" + this.GetType ().Name;

	}
	
	public virtual bool HasUnlocked ()
	{
		if (GameSave.GetInt (GetSaveKey (), 0) > 0) {
			return true;
		}else {
			return false;
		}
	}

	public virtual void SaveUnlock ()
	{
		GameSave.SetInt (GetSaveKey (), 1);
	}

	public virtual void Unlock ()
	{
		DoUnlockThings ();
		// Saving after DoUnlockThings and before DoUnlockDisp means a later CheckOrUnlock will
		// skip this lock.
		SaveUnlock ();
		DoUnlockDisp ();
	}

	public virtual void DoUnlockThings ()
	{
	}

	public virtual void DoUnlockDisp ()
	{
	}

	/// <summary>
	/// False here, so a lock that does not override it never unlocks.
	/// </summary>
	public virtual bool CanUnlock ()
	{
		return false;
	}

	public virtual void CheckOrUnlock ()
	{
		if (!HasUnlocked ()) {
			if (CanUnlock ()) {
				Unlock ();
			}
		}
	}

	public virtual string GetUnlockTip ()
	{
		return "";
	}
}
