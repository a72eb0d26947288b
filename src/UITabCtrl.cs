/*
 * Tab bar controller that collects the tab heads under a parent, wires each head's button to
 * OnHeadSelected and leaves only the clicked head selected. A click on a new head calls the
 * OnHeadSelectedDo hook and then OnSelectedDoOut. A click on the current head calls
 * OnHeadSelectedAgainDo, which invokes OnSelectedAgainDo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UITabCtrl : MonoBehaviour {

	public Transform HeadItemParent;
	public UITabHead[] TabHeads;
	public UITabHead CurrentSelected;

	public UnityAction OnSelectedAgainDo;
	public UnityAction OnSelectedDoOut;

	protected virtual void Start()
	{
		ReloadAllHeads();
	}

	public virtual void ReloadAllHeads()
	{
		CurrentSelected = null;
		TabHeads = HeadItemParent.GetComponentsInChildren<UITabHead>();
		for (int i = 0; i < TabHeads.Length; i++) {
			UITabHead tmpHead = TabHeads[i];
			if (tmpHead != null) {
				// tmpHead is declared inside the loop, so each listener captures its own head.
				tmpHead.ButtProp.onClick.AddListener( ()=> OnHeadSelected(tmpHead) );
			}
		}
	}

	public virtual void DestroyAllHeads()
	{
		// Destroy is deferred to the end of the frame, so the children still exist until then;
		// DestroyAllHeadsNow removes them at once.
		foreach (Transform child in HeadItemParent) {
			Destroy (child.gameObject);
		}
		TabHeads = null;
		CurrentSelected = null;
	}

	public virtual void DestroyAllHeadsNow()
	{
		// From the last child down, as each destroy takes a child out of the list at once.
		for (int i = HeadItemParent.childCount - 1; i >= 0; i--) {
			GameObject.DestroyImmediate (HeadItemParent.GetChild (i).gameObject);
		}
		TabHeads = null;
		CurrentSelected = null;
	}

	public virtual void OnHeadSelected(UITabHead tabHead)
	{
		for (int i = 0; i < TabHeads.Length; i++) {
			if (TabHeads [i] == tabHead) {
				bool isNewSelect = true;
				// Read before Select, because Select sets the state to Selected.
				if (TabHeads [i].State == UITabHead.EState.Selected) {
					isNewSelect = false;
				}
				TabHeads [i].Select ();
				CurrentSelected = TabHeads [i];
				if (!isNewSelect) {
					OnHeadSelectedAgainDo ();
				} else {
					OnHeadSelectedDo (TabHeads [i]);			//OnHeadSelectedDo
					if (OnSelectedDoOut != null) {
						OnSelectedDoOut ();
					}
				}
			} else {
				TabHeads [i].Unselect ();
			}
		}
	}

	public virtual void OnHeadSelectedDo(UITabHead tabHead)
	{
		Debug.Log ("OnHeadSelectedDo");
	}


	public virtual void OnHeadSelectedAgainDo()
	{
		Debug.Log ("OnHeadSelectedAgainDo");
		if (OnSelectedAgainDo != null) {
			OnSelectedAgainDo ();
		}
	}


}
