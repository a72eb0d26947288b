/*
 * Long-press tutorial mask that keeps the base delayed reveal but leaves the joysticks running. It
 * hides itself ten seconds of scaled game time after being enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMaskLongPress : TutorialMask {

	private float _longestToHide = -1f;

	public void CheckAndClose()
	{
		if (gameObject.activeInHierarchy) {
			// ClosePanel is called by name 2.5 s later; nothing is scheduled when the panel is
			// already inactive.
			this.Invoke ("ClosePanel", 2.5f);
		}
	}

	protected override void OnEnable()
	{
		if (DelayToShow != null && DelayShowSec > 0f) {
			DelayToShow.SetActive(false);
			_toShowDelayTime = Time.realtimeSinceStartup + DelayShowSec;
		}
		_longestToHide = Time.time + 10f;
	}

	protected override void OnDisable()
	{
	}

	public override void Update()
	{
		base.Update ();
		if (_longestToHide > 0f && _longestToHide <= Time.time) {
			gameObject.SetActive (false);
		}
	}

}
