/*
 * Wave banner hidden from Awake; ShowWave sets the localized wave text, fades it in over 0.5 s and
 * out over 2 s, then deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITipWaveStart : MonoBehaviour {

	public Text WaveText;

	protected void Awake () {
		this.gameObject.SetActive (false);
	}

	public void ShowWave(int wave)
	{
		Debug.Log ("ShowWave" + wave);

		this.gameObject.SetActive (true);
		WaveText.text = JsonLocalization.GetLanText ("word_wave") + " " + wave;
		Sequence seq = DOTween.Sequence ();
		seq.Append (WaveText.DOFade(1f,0.5f));
		seq.Append (WaveText.DOFade(0f,2f).OnComplete(()=> { this.gameObject.SetActive(false); }));
	}

}
