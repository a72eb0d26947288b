/*
 * Shows an offered item beside the player's two gun slots. When the player picks one slot in the
 * tab control, that gun is taken off and control passes back to the panel that opened this one.
 * RefreshSwitchThings builds the preview and the two slot heads, and Awake wires TabCtrl's
 * selection callback to ConfirmChooseAndSwitch. IsUseForEndless picks the owning panel,
 * PanelEndlessLevelComplete or PanelChooseItem. That owner is used for confirmation and has its
 * item and category sequence controllers paused while this panel is enabled. DispCurrentChooseItem
 * and DispNotCurrentChooseItem toggle the selection highlight on sequence entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelChooseItemGunSwitch : UIPanel
{
    public Transform NewItemParent;
    /// <summary>
    /// Preview instance of the offered item; each refresh destroys it and replaces it.
    /// </summary>
    public UIItem NewItem;
    public UITabCtrl TabCtrl;
    /// <summary>
    /// Chooses which owning panel is paused, resumed and asked to confirm.
    /// </summary>
    public bool IsUseForEndless = false;
    public GameObject CancelBtn;
    /// <summary>
    /// One-shot flag read and cleared by the next RefreshSwitchThings.
    /// </summary>
    public bool HideCancelBtn = false;
    public UISeqController SeqController;
    public void Awake()
    {
        // Confirmation runs through TabCtrl's OnSelectedDoOut callback; this class has no separate
        // confirm button handler.
        TabCtrl.OnSelectedDoOut = ConfirmChooseAndSwitch;
    }
    public void RefreshSwitchThings(Item toSwitch)
    {
        // If the panel was inactive, activating it runs OnEnable, which pauses the owner's
        // controllers before anything is built.
        gameObject.SetActive(true);
        if(NewItem != null)
        {
            // DestroyImmediate removes the old preview at once, so NewItemParent never holds two
            // previews in the same frame.
            DestroyImmediate(NewItem.gameObject);
        }
        // NewItem briefly holds the prefab asset and is then overwritten by its instance.
        NewItem = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        NewItem = Instantiate(NewItem);
        NewItem.transform.SetParent(NewItemParent);
        NewItem.transform.localScale = Vector3.one;
        NewItem.theItem = toSwitch;
        NewItem.NeedShowName = true;
        // Heads and the sequence list are rebuilt from scratch; the fresh empty ItemList drops any
        // entries for the destroyed heads.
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
        // Runs only after both heads exist under HeadItemParent.
        TabCtrl.ReloadAllHeads();
        if(CancelBtn != null)
        {
            CancelBtn.SetActive(true);
        }
        // Each refresh shows the cancel button unless HideCancelBtn was set. The flag hides it for
        // this refresh only and is cleared, so the next refresh shows the button again.
        if(HideCancelBtn)
        {
            HideCancelBtn = false;
            if(CancelBtn != null)
            {
                CancelBtn.SetActive(false);
            }
        }
    }
    public void ConfirmChooseAndSwitch()
    {
        UIItem selected = null;
        selected = (UIItem)TabCtrl.CurrentSelected;
        // The selected head's UIItem must hold a WeaponItem; that gun is the one taken off.
        MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun((WeaponItem)selected.theItem);
        // The owner's DoConfirmUseCurrentItem runs after the take-off, and this panel then closes.
        if (IsUseForEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.DoConfirmUseCurrentItem();
        }
        else
        {
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.DoConfirmUseCurrentItem();
        }
        ClosePanel();
    }
    public void DispCurrentChooseItem()
    {
        // A missing entry, a missing UIItem or a missing OnSelectImage each end the method without
        // a highlight.
        UISeqItem seqItem = SeqController.GetCurrentItem();
        if(seqItem == null)
        {
            return;
        }
        UIItem uiItem = seqItem.GetComponent<UIItem>();
        if(uiItem == null)
        {
            return;
        }
        if(uiItem.OnSelectImage != null)
        {
            uiItem.OnSelectImage.gameObject.SetActive(true);
        }
    }
    public void DispNotCurrentChooseItem()
    {
        // Clears the highlight on every other entry; entries without a UIItem or an OnSelectImage
        // are skipped.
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
        // Pauses both of the owner's sequence controllers while this panel is open; OnDisable
        // resumes them.
        if(IsUseForEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopItemChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopCategoryChooseSeqCtrl();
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
        // Resumes the controllers that OnEnable paused, on the owner chosen by IsUseForEndless.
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
    protected new void Update()
    {
        // Keeps issuing the pause every frame while active, not only once in OnEnable.
        if (IsUseForEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopItemChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.StopCategoryChooseSeqCtrl();
        }
        else
        {
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.StopCategoryChooseSeqCtrl();
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.StopItemChooseSeqCtrl();
        }
    }
}
