/*
 * Opens tutorial mask panels found among this object's children by name, either at once or after a
 * delay, and closes them all on demand. A delayed panel opens only if gameplay is still running
 * after the wait. Static helpers record in GameSave whether a named tutorial was shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITutorialCtrl : MonoBehaviour {

	static string _savePrefix = "Tut_";

	public TutorialMask GetMaskPanelByName(string name)
	{
		// Transform.Find searches direct children unless the name is a path.
		Transform tt = this.transform.Find (name);
		if (tt != null) {
			return (TutorialMask)(tt.GetComponent (typeof(TutorialMask)));
		}
		return null;
	}

	public void ShowTutorial(string maskPanelName, float delayTime = 0f)
	{
		var tt = GetMaskPanelByName (maskPanelName);

		if (tt == null) {
			Debug.LogError ("bad mask panel name");
			return;
		}

		if (delayTime > 0f) {
			StartCoroutine (DelayShow (tt, delayTime));
		} else {
			tt.OpenPanel ();
		}
	}

	IEnumerator DelayShow(TutorialMask tm, float delayTime)
	{
		// WaitForSeconds uses scaled time, so the wait stalls while the time scale is zero.
		yield return new WaitForSeconds (delayTime);
		if (MonoSingleton<GameMainCtrl>.Instance.MainState != GameMainCtrl.EMainState.GamePlaying) {
			// just skip
		} else {
			tm.OpenPanel ();
		}
	}

	public void CloseAll()
	{
		var children = this.GetComponentsInChildren<UIPanel> ();
		if (children != null) {
			for (int i = 0; i < children.Length; i++) {
				children [i].ClosePanel ();
			}
		}

		// Also cancels any delayed shows still pending.
		StopAllCoroutines ();
	}

	public void RunMissionTutorial(int missionNumber)
	{
		switch (missionNumber) {
		case 1:
			// Only missions 1, 6 and 7 open a panel, each after 0.1 s.
			this.ShowTutorial ("Mission1First", 0.1f);
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			this.ShowTutorial ("Mission6First", 0.1f);
			break;
		case 7:
			this.ShowTutorial ("Mission7First", 0.1f);
			break;
		default:
			break;
		}
	}

	public static bool HasShowed(string name)
	{
		// The key is the prefix plus the name, e.g. "Tut_Mission1First"; a missing key reads 0,
		// meaning not shown.
		return 0 < GameSave.GetInt (_savePrefix + name, 0);
	}

	public static void SetHasShowed(string name)
	{
		GameSave.SetInt (_savePrefix + name, 1);
	}

}
