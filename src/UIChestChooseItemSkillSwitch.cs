/*
 * Swap dialog for a new skill, built the same way as the weapon dialog but reading the two
 * SkillPackage slots. On confirm it takes off the chosen skill, runs the new item's effect,
 * refreshes the skill UI and credits the replace tip's score to the endless-mode totals. Unlike
 * the weapon dialog, it copies no upgrade level onto the heads. RefreshSwitchThings must come
 * first, because the confirm step reads the NewItem and the heads it creates.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIChestChooseItemSkillSwitch : MonoBehaviour {
    public Transform NewItemParent;
    public UIItem NewItem;
    public UITabCtrl TabCtrl;
    public bool IsUseForEndless;
    public GameObject CancelBtn;
    public bool HideCancelBtn = false;
    public UISeqController SeqController;

    public void Awake() {
        // The confirm step runs from the tab control's selection callback.
        TabCtrl.OnSelectedDoOut = ConfirmChooseAndSwitch;
    }

    public void RefreshSwitchThings(Item toSwitch) {
        gameObject.SetActive(true);
        // The previous preview is destroyed immediately, so a refresh never leaves two previews.
        if (NewItem != null) {
            DestroyImmediate(NewItem.gameObject);
        }
        NewItem = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        NewItem = UIItem.Instantiate(NewItem);
        NewItem.transform.SetParent(NewItemParent);
        NewItem.transform.localScale = Vector3.one;
        NewItem.transform.localPosition = Vector3.zero;
        NewItem.theItem = toSwitch;
        NewItem.NeedShowName = true;

        // Clearing the heads and resetting the sequence list before the rebuild keeps the old
        // skills out of the new list.
        this.TabCtrl.DestroyAllHeads();
        SeqController.ResetParams();

        SeqController.ItemList = new List<UISeqItem>();

        Item oldSkill0 = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item;
        Item oldSkill1 = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item;
        UIItem uiSkill0 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        uiSkill0 = UIItem.Instantiate(uiSkill0);
        uiSkill0.transform.SetParent(TabCtrl.HeadItemParent);
        uiSkill0.transform.localScale = Vector3.one;
        // The head holds the slot's own item reference.
        uiSkill0.theItem = oldSkill0;
        uiSkill0.NeedShowName = true;

        UIItem uiSkill1 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        uiSkill1 = UIItem.Instantiate(uiSkill1);
        uiSkill1.transform.SetParent(TabCtrl.HeadItemParent);
        uiSkill1.transform.localScale = Vector3.one;
        uiSkill1.theItem = oldSkill1;
        uiSkill1.NeedShowName = true;

        // Reloads after both skill items sit under HeadItemParent.
        TabCtrl.ReloadAllHeads();

        if (CancelBtn != null) {
            CancelBtn.SetActive(true);
        }

        // Hides the cancel button for just this refresh, then clears the flag.
        if (HideCancelBtn) {
            HideCancelBtn = false;
            if (CancelBtn != null) {
                CancelBtn.SetActive(false);
            }
        }
    }

    public void ConfirmChooseAndSwitch() {
        UIItem toSwitch = null;

        // The selected head is cast to a UIItem, and its item to a SkillItem below.
        toSwitch = (UIItem)this.TabCtrl.CurrentSelected;

        // The old skill comes off before the new item's effect is applied.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.TakeOffSkill((SkillItem)toSwitch.theItem);
        NewItem.theItem.RunEffect();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshSkills();

        gameObject.SetActive(false);

        // The same score is credited to the level bonus and to the runtime score before the tip
        // closes.
        EndlessLevelModeCtrl elmc = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
        elmc.BonusScoreThisLevel +=
            MonoSingleton<UICanvas>.Instance.ForceReplaceTip.Score;

        elmc.ScoreGotInRuntime +=
            MonoSingleton<UICanvas>.Instance.ForceReplaceTip.Score;

        MonoSingleton<UICanvas>.Instance.ForceReplaceTip.ClosePanel();
    }

    public void DispCurrentChooseItem()
    {
        // Does nothing without a current item that carries a UIItem.
        UISeqItem sqitem = SeqController.GetCurrentItem();
        if (sqitem == null)
        {
            return;
        }

        UIItem item = sqitem.GetComponent<UIItem>();
        if (item == null) {
            return;
        }

        if (item.OnSelectImage != null) {
            item.OnSelectImage.gameObject.SetActive(true);
        }
    }

    public void DispNotCurrentChooseItem()
    {
        // Turns off the highlight on every non-current item that has one.
        List<UISeqItem> items = SeqController.GetNotCurrentItems();

        for (int i = 0; i < items.Count; ++i) {
            UIItem item = items[i].GetComponent<UIItem>();
            if (item == null) {
                continue;
            }

            if (item.OnSelectImage != null) {
                item.OnSelectImage.gameObject.SetActive(false);
            }
        }
    }

}
