/*
 * Shows the weapon-swap button only while the player's gun package has no free slot, with the icon
 * and upgrade tag of the weapon a swap would bring in. DisableButton and EnableButton change only
 * interactivity and icon tint, not visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Rewired.ComponentControls;

public class SwitchButton : MonoBehaviour {

	public Button TheButton;
	public Text TxtButtonName;
	public Image ImgIcon;
	public Text TxtUpgradeLv;

	/// <summary>
	/// Falls back to the Button on this same object when none was assigned.
	/// </summary>
	public void Awake() {
		if (TheButton == null) {
			TheButton = this.GetComponent<Button>();
		}
	}

	public void RefreshButton() {
		if(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx() != -1) // a empty slot for our weapon backup
		{
			TheButton.interactable = false;
			ImgIcon.gameObject.SetActive(false);
			if (TxtButtonName != null) {
				TxtButtonName.gameObject.SetActive(false);
			}		
			TxtUpgradeLv.gameObject.SetActive(false);
		}else
		{
			TheButton.interactable = true;
			ImgIcon.gameObject.SetActive(true);
			if (TxtButtonName != null) {
				TxtButtonName.gameObject.SetActive(true);
			}		
			TxtUpgradeLv.gameObject.SetActive(true);
			// May be null; then the icon keeps its previous sprite and the tag is cleared.
			WeaponItem tmpItem = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetCanSwitchWeaponItem();
			if (tmpItem != null) {
				ImgIcon.sprite = Resources.Load<Sprite>(tmpItem.GetIconPath());
			}
			if (tmpItem != null && tmpItem.GetGun().UpgradeLevel > 0) {
				// For example, upgrade level 3 shows "+3", and level 0 shows nothing.
				TxtUpgradeLv.text = "+"+ tmpItem.GetGun().UpgradeLevel;
			} else {
				TxtUpgradeLv.text = "";
			}
		}
	}

	public void DisableButton() {
		TheButton.interactable = false;
		ImgIcon.color = new Color(0.3f,0.3f,0.3f,1f);
	}

	public void EnableButton() {
		TheButton.interactable = true;
		ImgIcon.color = new Color(0.7686f,0.8274f,0.996f,1f);
	}
}
