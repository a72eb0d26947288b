/*
 * Swap dialog for a new weapon. It shows the new item, lists the two equipped guns as tab heads,
 * and on confirm takes the chosen gun off, runs the new item's effect and adds the replace tip's
 * score to the endless-mode totals. RefreshSwitchThings must run before the confirm step, because
 * it creates NewItem and the heads that the confirm step reads. The two Disp methods switch
 * selection highlights on the sequence controller's current item and its other items.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIChestChooseItemGunSwitch : MonoBehaviour {
    public Transform NewItemParent;
    public UIItem NewItem;
    public UITabCtrl TabCtrl;
    public bool IsUseForEndless;
    public GameObject CancelBtn;
    public bool HideCancelBtn = false;
    public UISeqController SeqController;

    public void Awake() {
        // The tab control's selection callback triggers the confirm step.
        TabCtrl.OnSelectedDoOut = ConfirmChooseAndSwitch;
    }

    public void RefreshSwitchThings(Item toSwitch) {
        gameObject.SetActive(true);
        // The previous preview is destroyed immediately, so only one preview stays under
        // NewItemParent.
        if (NewItem != null) {
            DestroyImmediate(NewItem.gameObject);
        }
        // Loads the prefab, then replaces the reference with a new instance of it.
        NewItem = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        NewItem = UIItem.Instantiate(NewItem);
        NewItem.transform.SetParent(NewItemParent);
        NewItem.transform.localScale = Vector3.one;
        NewItem.transform.localPosition = Vector3.zero;
        NewItem.theItem = toSwitch;
        NewItem.NeedShowName = true;

        // Old heads and the sequence list are cleared before the two new heads are added.
        this.TabCtrl.DestroyAllHeads();
        SeqController.ResetParams();

        SeqController.ItemList = new List<UISeqItem>();

        Item oldWpn0 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item;
        Item oldWpn1 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item;
        UIItem uiWeapon0 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        uiWeapon0 = UIItem.Instantiate(uiWeapon0);
        uiWeapon0.transform.SetParent(TabCtrl.HeadItemParent);
        uiWeapon0.transform.localScale = Vector3.one;
        // The upgrade level is set on the slot's own item object. The cast requires that item to
        // be a WeaponItem.
        uiWeapon0.theItem = oldWpn0;
        ((WeaponItem)uiWeapon0.theItem).SetUpgradeLv(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.UpgradeLevel);
        uiWeapon0.NeedShowName = true;

        UIItem uiWeapon1 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        uiWeapon1 = UIItem.Instantiate(uiWeapon1);
        uiWeapon1.transform.SetParent(TabCtrl.HeadItemParent);
        uiWeapon1.transform.localScale = Vector3.one;
        uiWeapon1.theItem = oldWpn1;
        ((WeaponItem)uiWeapon1.theItem).SetUpgradeLv(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.UpgradeLevel);
        uiWeapon1.NeedShowName = true;

        // Reloads only after both items have been parented under HeadItemParent.
        TabCtrl.ReloadAllHeads();

        if (CancelBtn != null) {
            CancelBtn.SetActive(true);
        }

        // One-shot flag: it hides the cancel button for this refresh only and clears itself, so
        // the next refresh shows the button again.
        if (HideCancelBtn) {
            HideCancelBtn = false;
            if (CancelBtn != null) {
                CancelBtn.SetActive(false);
            }
        }
    }

    public void ConfirmChooseAndSwitch() {
        UIItem toSwitch = null;

        // The cast assumes the selected head is a UIItem.
        toSwitch = (UIItem)this.TabCtrl.CurrentSelected;

        // The chosen gun is removed before the new item's effect runs, and the fire and switch
        // controls are refreshed after both steps.
        MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun((WeaponItem)toSwitch.theItem);
        NewItem.theItem.RunEffect();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshFireAndSwitch();

        gameObject.SetActive(false);

        // The replace tip's score is added both to this level's bonus and to the runtime total,
        // and the tip is closed last.
        EndlessLevelModeCtrl elmc = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
        elmc.BonusScoreThisLevel +=
            MonoSingleton<UICanvas>.Instance.ForceReplaceTip.Score;

        elmc.ScoreGotInRuntime +=
            MonoSingleton<UICanvas>.Instance.ForceReplaceTip.Score;

        MonoSingleton<UICanvas>.Instance.ForceReplaceTip.ClosePanel();
    }

    public void DispCurrentChooseItem()
    {
        // Returns early if there is no current item or it has no UIItem.
        UISeqItem sqitem = SeqController.GetCurrentItem();
        if (sqitem == null)
        {
            return;
        }

        UIItem item = sqitem.GetComponent<UIItem>();
        if (item == null)
        {
            return;
        }

        if (item.OnSelectImage != null)
        {
            item.OnSelectImage.gameObject.SetActive(true);
        }
    }

    public void DispNotCurrentChooseItem()
    {
        List<UISeqItem> items = SeqController.GetNotCurrentItems();

        // Items without a UIItem or a select image are skipped.
        for (int i = 0; i < items.Count; ++i)
        {
            UIItem item = items[i].GetComponent<UIItem>();
            if (item == null)
            {
                continue;
            }

            if (item.OnSelectImage != null)
            {
                item.OnSelectImage.gameObject.SetActive(false);
            }
        }
    }
}
