/*
 * Builds a capped list of on/off items from a parent's children and turns on the first N of them
 * to show an integer.
 */
using UnityEngine;

public class TwoStateItemCtrl : MonoBehaviour {

	public TwoStateItem[] Items;

	public void SetInitItems(Transform parentTrans, int maxItemAmount)
	{
		// Only active items are found, because includeInactive defaults to false.
		TwoStateItem[] subLiveItems = parentTrans.GetComponentsInChildren<TwoStateItem> ();
		if (subLiveItems.Length < maxItemAmount) {
			maxItemAmount = subLiveItems.Length;
		}

		Items = new TwoStateItem[maxItemAmount];
		// E.g. with 5 items found and a cap of 3, items 0-2 are kept and shown, and items 3-4 are
		// hidden.
		for (int i = 0; i < subLiveItems.Length; i++) {
			if (i < maxItemAmount) {
				Items [i] = subLiveItems [i];
				subLiveItems [i].gameObject.SetActive (true);
			} else {
				subLiveItems [i].gameObject.SetActive (false);
			}
		}
	}

	public void DispItemsByIntValue(int val)
	{
		if (Items == null || Items.Length == 0) {
			return;
		}
		int curVal = val;
		int itemCnt = 0;
		for (int i = 0; i < Items.Length; i++) {
			itemCnt++;
			// itemCnt equals i + 1, so a value of 2 over 3 items gives on, on, off; a value of
			// zero or less turns all of them off.
			if (itemCnt <= curVal) {
				Items[i].SetState(TwoStateItem.EState.On);
			} else {
				Items[i].SetState(TwoStateItem.EState.Off);
			}
		}
	}

}
