/*
 * Each frame, turns the joystick's horizontal and vertical input into a z angle and rotates the
 * game controller's light sector to that angle, or to the opposite angle when endless mode's
 * reverse aim is on. If no joystick is assigned, Awake takes the one on this object.
 */
using DG.Tweening;
using UnityEngine;

public class GameJoyStickCtrl : MonoBehaviour
{
	public Joystick JStick;

	protected Tweener tw;

	private void Awake()
	{
		if (JStick == null)
		{
			JStick = GetComponent<Joystick>();
		}
	}

	private void Update()
	{
		// With the stick at rest this is zero, so the check below skips rotation and the sector
		// keeps its last aim.
		Vector3 stickDir = Vector3.right * JStick.Horizontal + Vector3.up * JStick.Vertical;
		if (stickDir != Vector3.zero && MonoSingleton<GamePlayCtrl>.Instance.LightSector != null)
		{
			// Up is measured from +y, so a stick pushed right gives 270 and a stick pushed up
			// gives 0.
			float stickAngle = Quaternion.LookRotation(Vector3.forward, stickDir).eulerAngles.z;
			float sectorAngle = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.eulerAngles.z;
			if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim)
			{
				// Rotate is relative, so adding stickAngle - sectorAngle sets the angle to stickAngle;
				// the extra 180 points the beam opposite the stick.
				MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0f, 0f, stickAngle - sectorAngle + 180f));
			}
			else
			{
				// Rotate is relative, so turning by the difference leaves the sector at
				// stickAngle.
				MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0f, 0f, stickAngle - sectorAngle));
			}
		}
	}
}
