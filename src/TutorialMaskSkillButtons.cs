/*
 * Skill-button tutorial mask that moves its tip right on very wide screens and hides itself eight
 * seconds of scaled time after being enabled. It does not touch the joysticks or the delayed
 * reveal.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMaskSkillButtons : TutorialMask {

	private float _longestToHide = -1f;

	protected override void Start()
	{
		base.Start ();

		// E.g. 2340x1080 gives about 2.17, which is above 2.05, so the tip moves 100 units right.
		if ((Screen.width * 1f / Screen.height) > 2.05) {
			TipAnchor.anchoredPosition = TipAnchor.anchoredPosition + new Vector2 (100, 0);
		}
	}

	protected override void OnEnable()
	{
		_longestToHide = Time.time + 8f;
	}

	protected override void OnDisable()
	{
		// Nothing to undo: OnEnable stopped no joystick and skipped the base.
	}

	public override void Update()
	{
		base.Update ();
		if (_longestToHide > 0f && _longestToHide <= Time.time) {
			gameObject.SetActive (false);
		}
	}

	public RectTransform TipAnchor;

}
