/*
 * Lets the player choose which of the two equipped guns gains one upgrade level, then confirms
 * with the owning panel and closes. RefreshSwitchThings rebuilds two tab heads from the gun slots,
 * and Awake routes TabCtrl's selection to ConfirmChooseAndUpgrade. IsUseForEndless selects
 * PanelEndlessLevelComplete or PanelChooseItem as owner. While this panel is enabled, the owner's
 * category and item sequence controllers are paused. DispCurrentChooseItem and
 * DispNotCurrentChooseItem toggle highlights on sequence entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelChooseItemGunUpgrade : UIPanel
{
    public Transform NewItemParent;
    public UITabCtrl TabCtrl;
    public bool IsUseForEndless = false;
    public UISeqController SeqController;
    public void Awake()
    {
        // Picking a head triggers the upgrade directly through OnSelectedDoOut.
        TabCtrl.OnSelectedDoOut = ConfirmChooseAndUpgrade;
    }

    /// <summary>
    /// 这里仅仅获取两个武器槽位的武器名填到TabHead上,当前武器的信息则通过NewItemParent身上的组件自己刷自己
    /// </summary>
    public void RefreshSwitchThings()
    {
        // If the panel was inactive, activating it runs OnEnable and pauses the owner's
        // controllers first.
        gameObject.SetActive(true);
        // Old heads are destroyed and the sequence list is replaced with an empty one before the
        // new heads are made.
        TabCtrl.DestroyAllHeads();
        SeqController.ResetParams();
        SeqController.ItemList = new List<UISeqItem>();
        Item gunSlot0 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item;
        Item gunSlot1 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item;
        UIItem tmpSlot0 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        tmpSlot0 = Instantiate(tmpSlot0);
        tmpSlot0.transform.SetParent(TabCtrl.HeadItemParent);
        tmpSlot0.transform.localScale = Vector3.one;
        tmpSlot0.theItem = gunSlot0;
        ((WeaponItem)tmpSlot0.theItem).SetUpgradeLv(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.UpgradeLevel);
        tmpSlot0.NeedShowName = true;
        UIItem tmpSlot1 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        tmpSlot1 = Instantiate(tmpSlot1);
        tmpSlot1.transform.SetParent(TabCtrl.HeadItemParent);
        tmpSlot1.transform.localScale = Vector3.one;
        tmpSlot1.theItem = gunSlot1;
        ((WeaponItem)tmpSlot1.theItem).SetUpgradeLv(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.UpgradeLevel);
        tmpSlot1.NeedShowName = true;
        // Runs only after both heads are parented under HeadItemParent.
        TabCtrl.ReloadAllHeads();
    }
    public void ConfirmChooseAndUpgrade()
    {
        UIItem selected = null;
        selected = (UIItem)TabCtrl.CurrentSelected;
        // FindGunSlotByItem maps the chosen gun back to its slot index. Example: choosing the gun
        // in slot 1 yields 1, so Slot1 gains a level.
        int gunSlot = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.FindGunSlotByItem((WeaponItem)selected.theItem);
        if(gunSlot == 0)
        {
            MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.SetUpgradeLevelUp();
        }
        else if(gunSlot == 1)
        {
            MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.SetUpgradeLevelUp();
        }
        // Any index other than 0 or 1 upgrades nothing, yet DoConfirmUseGunUpgrade still runs and
        // the panel still closes.
        if(IsUseForEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.DoConfirmUseGunUpgrade();
        }
        else
        {
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.DoConfirmUseGunUpgrade();
        }
        ClosePanel();
    }
    public void DispCurrentChooseItem()
    {
        // A missing entry, UIItem or OnSelectImage ends the method without a highlight.
        UISeqItem seqItem = SeqController.GetCurrentItem();
        if (seqItem == null)
        {
            return;
        }
        UIItem uiItem = seqItem.GetComponent<UIItem>();
        if (uiItem == null)
        {
            return;
        }
        if (uiItem.OnSelectImage != null)
        {
            uiItem.OnSelectImage.gameObject.SetActive(true);
        }
    }
    public void DispNotCurrentChooseItem()
    {
        // Turns off the highlight on all other entries, skipping those without a UIItem or an
        // OnSelectImage.
        List<UISeqItem> notCurrentList = SeqController.GetNotCurrentItems();
        for (int i = 0; i < notCurrentList.Count; i++)
        {
            UIItem uiItem = notCurrentList[i].GetComponent<UIItem>();
            if (uiItem == null)
            {
                continue;
            }
            if (uiItem.OnSelectImage != null)
            {
                uiItem.OnSelectImage.gameObject.SetActive(false);
            }
        }
    }
    protected override void OnEnable()
    {
        if (IsUseForEndless)
        {
            // The owning panel's item and category controllers are paused while this panel is
            // open and resumed in OnDisable.
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopCategoryChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopItemChooseSeqCtrl();
        }
        else
        {
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.StopCategoryChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.StopItemChooseSeqCtrl();
        }
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        // Resumes the same owner's controllers that OnEnable paused.
        if (IsUseForEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.ResumeCategoryChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.ResumeItemChooseSeqCtrl();
        }
        else
        {
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.ResumeCategoryChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.ResumeItemChooseSeqCtrl();
        }
        base.OnDisable();
    }
}
