/*
 * Shows the Chinese title when the localization language is "Chinese" and the English one
 * otherwise, checked again on Start and on each enable.
 */
using UnityEngine;

public class UIBigTitle : MonoBehaviour {

	public GameObject EnTitle;
	public GameObject ChsTitle;

	public void Start()
	{
		this.RefreshBigTitle ();
	}

	public void OnEnable()
	{
		this.RefreshBigTitle ();
	}

	public void RefreshBigTitle()
	{
		if (JsonLocalization.GetUseLan () == "Chinese") {
			EnTitle.SetActive (false);
			ChsTitle.SetActive (true);
		} else {
			EnTitle.SetActive (true);
			ChsTitle.SetActive (false);
		}
	}
}
