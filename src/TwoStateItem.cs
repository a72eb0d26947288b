/*
 * Shows one of two display objects for an off or on state, skipping either one if it is
 * unassigned.
 */
using UnityEngine;

// TwoStateItem: off, on
public class TwoStateItem : MonoBehaviour {

	public enum EState
	{
		Off,
		On,
	}

	protected EState _state;

	public GameObject StateOnDisp;
	public GameObject StateOffDisp;

	public void SetState(EState state)
	{
		_state = state;
		// Each branch activates one display and deactivates the other, so only one is visible when
		// both are set.
		if (_state == EState.Off) {
			if (StateOnDisp != null) {
				StateOnDisp.SetActive (false);
			}
			if (StateOffDisp != null) {
				StateOffDisp.SetActive (true);
			}
		} else if(_state == EState.On) {
			if (StateOnDisp != null) {
				StateOnDisp.SetActive (true);
			}
			if (StateOffDisp != null) {
				StateOffDisp.SetActive (false);
			}
		}
	}

}
