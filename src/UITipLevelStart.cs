/*
 * Level and mission title banners that fade the text in, fade it out and then deactivate the
 * object, which stays hidden from Awake until a banner is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITipLevelStart : MonoBehaviour {

	public Text LevelText;

	protected void Awake () {
		this.gameObject.SetActive (false);
	}

	public void ShowLevel(int level)
	{
		this.gameObject.SetActive (true);
		LevelText.text = JsonLocalization.GetLanText ("word_level") + " " + level;
		Sequence seq = DOTween.Sequence ();
		// Fades in over 1 s and then out over 3 s, about 4 s in all before hiding.
		seq.Append (LevelText.DOFade(1f,1f));
		seq.Append (LevelText.DOFade(0f,3f).OnComplete(()=> { this.gameObject.SetActive(false); }));
	}

	public void ShowMissionTitle(string titleKey)
	{
		this.gameObject.SetActive (true);
		LevelText.text = JsonLocalization.GetLanText (titleKey);
		Sequence seq = DOTween.Sequence ();
		seq.Append (LevelText.DOFade(1f,0.5f));
		// A 0.5 s fade in, a 1.5 s hold and then a 3 s fade out, about 5 s in all.
		seq.Append (LevelText.DOFade(0f,3f).SetDelay(1.5f).OnComplete(()=> { this.gameObject.SetActive(false); }));
	}

	public void ShowMissionTitle(int missionNumber)
	{
		string key = "";
		switch(missionNumber)
		{
		case 2:
			key = "tutorial_good_luck";
			break;
		case 3:
			key = "tutorial_fast_enemy";
			break;
		case 4:
			key = "tutorial_long_press";
			break;
		default :
			break;
		}

		// Mission numbers other than 2, 3 and 4 leave the key empty and show nothing.
		if (!string.IsNullOrEmpty (key)) {
			this.ShowMissionTitle (key);
		}

	}

}
