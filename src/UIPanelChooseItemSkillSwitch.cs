/*
 * Shows an offered item against the player's two skill slots. The offered item appears under
 * NewItemParent, and the two equipped skills become tab heads. Choosing a head takes that skill
 * off before the owning panel confirms use of the current item. The flow matches the gun-switch
 * panel, except the heads carry skill items and no upgrade level is applied. IsUseForEndless picks
 * PanelEndlessLevelComplete or PanelChooseItem as owner, for confirmation and for pausing its
 * sequence controllers while this panel is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPanelChooseItemSkillSwitch : UIPanel
{
    public Transform NewItemParent;
    public UIItem NewItem;
    public UITabCtrl TabCtrl;
    public bool IsUseForEndless = false;
    public GameObject CancelBtn;
    /// <summary>
    /// One-shot flag that hides the cancel button for the next refresh only.
    /// </summary>
    public bool HideCancelBtn = false;
    public UISeqController SeqController;
    public void Awake()
    {
        // Selecting a head in TabCtrl calls ConfirmChooseAndSwitch.
        TabCtrl.OnSelectedDoOut = ConfirmChooseAndSwitch;
    }
    public void RefreshSwitchThings(Item toSwitch)
    {
        gameObject.SetActive(true);
        if (NewItem != null)
        {
            // The previous preview is removed at once so only one stays under NewItemParent.
            DestroyImmediate(NewItem.gameObject);
        }
        NewItem = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        NewItem = Instantiate(NewItem);
        NewItem.transform.SetParent(NewItemParent);
        NewItem.transform.localScale = Vector3.one;
        NewItem.theItem = toSwitch;
        NewItem.NeedShowName = true;
        // Heads and sequence entries are rebuilt from scratch on every refresh.
        TabCtrl.DestroyAllHeads();
        SeqController.ResetParams();
        SeqController.ItemList = new List<UISeqItem>();
        Item skillSlot0 = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item;
        Item skillSlot1 = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item;
        UIItem tmpSlot0 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        tmpSlot0 = Instantiate(tmpSlot0);
        tmpSlot0.transform.SetParent(TabCtrl.HeadItemParent);
        tmpSlot0.transform.localScale = Vector3.one;
        // Slot items are assigned as they are, with no cast, so any Item value reaches the head
        // unchanged.
        tmpSlot0.theItem = skillSlot0;
        tmpSlot0.NeedShowName = true;
        UIItem tmpSlot1 = Resources.Load<UIItem>("Prefabs/UI/UIItem");
        tmpSlot1 = Instantiate(tmpSlot1);
        tmpSlot1.transform.SetParent(TabCtrl.HeadItemParent);
        tmpSlot1.transform.localScale = Vector3.one;
        tmpSlot1.theItem = skillSlot1;
        tmpSlot1.NeedShowName = true;
        // Runs once both skill heads are under HeadItemParent.
        TabCtrl.ReloadAllHeads();
        if (CancelBtn != null)
        {
            CancelBtn.SetActive(true);
        }
        // Each refresh shows the cancel button unless HideCancelBtn was set; the flag is cleared
        // here, so it affects one refresh only.
        if (HideCancelBtn)
        {
            HideCancelBtn = false;
            if (CancelBtn != null)
            {
                CancelBtn.SetActive(false);
            }
        }
    }
    public void ConfirmChooseAndSwitch()
    {
        UIItem selected = null;
        selected = (UIItem)TabCtrl.CurrentSelected;
        // The selected head must hold a SkillItem for this cast; that skill is taken off before
        // the owner confirms.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.TakeOffSkill((SkillItem)selected.theItem);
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
        // A missing entry, UIItem or OnSelectImage ends the method quietly.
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
        // Clears highlights on every entry but the current one; entries lacking a UIItem or an
        // OnSelectImage are skipped.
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
        // Pauses the owner's item and category sequence controllers until OnDisable resumes them.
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
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        // Undoes the pause from OnEnable on the owner picked by IsUseForEndless.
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
        // Repeats the pause each frame while the panel is active.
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
