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
		Vector3 vector = Vector3.right * JStick.Horizontal + Vector3.up * JStick.Vertical;
		// Zero input is skipped, so releasing the stick keeps the last aim.
		if (vector != Vector3.zero && MonoSingleton<GamePlayCtrl>.Instance.LightSector != null)
		{
			// This is the stick's angle around Z, e.g. stick right gives 270.
			float z = Quaternion.LookRotation(Vector3.forward, vector).eulerAngles.z;
			float z2 = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.eulerAngles.z;
			if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim)
			{
				// Rotate is relative, so adding z - z2 sets the angle to z; the extra 180 points
				// the beam opposite the stick.
				MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0f, 0f, z - z2 + 180f));
			}
			else
			{
				MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.Rotate(new Vector3(0f, 0f, z - z2));
			}
		}
	}
}
