/*
 * Tutorial overlay that stops the gameplay joysticks while enabled and resumes them when disabled.
 * It can also reveal one child after a delay, and it switches to a tablet layout when asked.
 */
using UnityEngine;
using UnityEngine.UI;


public class TutorialMask : UIPanel {

	public GameObject DelayToShow;
	public float DelayShowSec;

	protected override void OnEnable ()
	{
		base.OnEnable ();

		if (DelayToShow != null && DelayShowSec > 0f) {
			DelayToShow.SetActive(false);
			// Uses real time, so the delay runs even at zero time scale; e.g. enabled at 10 s with
			// 1.5 s shows the child at 11.5 s or later.
			_toShowDelayTime = Time.realtimeSinceStartup + DelayShowSec;
		}
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.StopAllJoyStick ();
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.ResumeAllJoyStick ();
	}

	protected float _toShowDelayTime;

	public bool TabletFit;
	public GameObject PhoneDisp;
	public GameObject TabletDisp;

	protected virtual void Start()
	{
		if (TabletFit && UITabletDispCtrl.IsTablet ()) {
			PhoneDisp.SetActive (false);
			TabletDisp.SetActive (true);
		}
	}

	public virtual void Update()
	{
		if (_toShowDelayTime > 0f && _toShowDelayTime <= Time.realtimeSinceStartup) {
			this.DelayShowThing ();
			// A negative value marks the reveal as done until the next OnEnable schedules it
			// again.
			_toShowDelayTime = -1f;
		}
	}

	public void DelayShowThing()
	{
		DelayToShow.SetActive (true);
	}

}
