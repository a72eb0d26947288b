/*
 * One tab head with selected and unselected images. Select and Unselect swap which image is shown
 * and, when SetImgToBtn is set, which image the button uses; the virtual effect hooks only log by
 * default.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITabHead : MonoBehaviour {

	public enum EState
	{
		Unselected,
		Selected
	}

	public Image OnSelectImage;
	public Image OnUnselectImage;
	public Button ButtProp;
	public bool SetImgToBtn;

	public EState State;

	protected virtual void Awake()
	{
		if (ButtProp == null) {
			ButtProp = this.GetComponent<Button>();
		}
		// Every head starts unselected, so no tab is selected until one is clicked or Select is
		// called.
		Unselect ();
	}

	public virtual void Select()
	{
		// Chooses the effect from the state before this call, because the state is set just below.
		if (State == EState.Unselected) {
			RunTabEffect ();
		} else {
			RunTabSelectAgainEffect ();
		}
		State = EState.Selected;
		if (OnSelectImage != null) {
			OnSelectImage.gameObject.SetActive (true);
			if (SetImgToBtn && ButtProp != null) {
				ButtProp.image = OnSelectImage;
			}
		}
		if (OnUnselectImage != null) {
			OnUnselectImage.gameObject.SetActive (false);
		}
	}

	public virtual void Unselect()
	{
		State = EState.Unselected;
		if (OnSelectImage != null) {
			OnSelectImage.gameObject.SetActive (false);
		}
		if (OnUnselectImage != null) {
			OnUnselectImage.gameObject.SetActive (true);
			if (SetImgToBtn && ButtProp != null) {
				ButtProp.image = OnUnselectImage;
			}
		}
	}

	public virtual void RunTabEffect()
	{
		Debug.Log ("select tab");
	}

	public virtual void RunTabSelectAgainEffect()
	{
		Debug.Log ("select again");
	}

}
