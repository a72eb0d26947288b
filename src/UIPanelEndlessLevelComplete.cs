/*
 * Runs the reward screen shown between endless-mode levels. While it is enabled it holds a pause
 * vote, hides the gameplay panel and lays out the category buttons for the current character.
 * Choosing a category fills an item list from the endless-mode controller. Confirming runs the
 * chosen item's effect, fires OnConfirmAction and hides the panel. When the player's gun or skill
 * package has no free slot, a pick is handed to a switch sub-panel instead of being applied.
 * ConfirmAble is reset on every enable and consumed by the first accepted confirm, so each showing
 * applies one reward unless _doNotCloseNextComfirm keeps the panel open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Rewired;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

/// <summary>
/// Panel with two stages, category buttons first and an item list second. A retry ("choose again")
/// paid in stars returns from the item list to the categories.
/// </summary>
public class UIPanelEndlessLevelComplete : UIPanel
{
    /// <summary>
    /// Invoked by every accepted confirm path (item, HP restore, gun upgrade, overheat, give up)
    /// before the panel closes. A null value is skipped.
    /// </summary>
    public UnityAction OnConfirmAction;
    /// <summary>
    /// Looked up on this GameObject in Awake when it is not assigned in the inspector.
    /// </summary>
    public UIItemChooseTabCtrl TabCtrl;
    public UIPanelChooseItemGunSwitch PanelChooseItemGunSwitch;
    public UIPanelChooseItemSkillSwitch PanelChooseItemSkillSwitch;
    public UIPanelChooseItemGunUpgrade PanelChooseItemGunUpgrade;
    /// <summary>
    /// CategorySelectArea and ItemSelectArea are toggled as a pair, so exactly one stage is visible
    /// after OpenAdapt, RefreshByItems or GoBackChooseAgain.
    /// </summary>
    public GameObject CategorySelectArea;
    public GameObject ItemSelectArea;
    public GameObject BtnGuns;
    public GameObject BtnSkills;
    public GameObject BtnAbilities;
    public GameObject BtnGunUpgrade;
    public GameObject BtnRestoreHP;
    public GameObject BtnGamble;
    public GameObject BtnOverheat;
    /// <summary>
    /// OnEnable resets the cell height to 130 and the top padding to 0 each time. The Gambler
    /// layout then raises the padding to 100.
    /// </summary>
    public GridLayoutGroup CommBtnLayoutGrp;

    public CardsCtrl CardCtrl;
    public ScoreWheelArea ScoreArea;
    public UIBackpack Backpack;
    public Text RestoreHPTxt;

    public Text ScoreBase;
    public Text ScoreBonus;
    public Text ScoreNoDamageCombo;
    public Text ScoreTotal;

    public Button BackToChooseAgainBtn;
    public Text TxtBackCost;
    public Text TxtTotalStar;
    public GameObject ChooseAgainUsable;
    public GameObject ChooseAgainInvalid;

    public UISeqController BtnSeqController;
    public UISeqController ItemSeqController;
    public Text TxtItemTitle;
    public Text TxtItemDescribe;

    /// <summary>
    /// One-shot guard: the first accepted confirm sets it false, and the confirm entry points
    /// return early while it is false. OnEnable sets it back to true.
    /// </summary>
    protected bool ConfirmAble = true;
    /// <summary>
    /// When true, the next DoConfirmUseCurrentItem applies the item without checking or consuming
    /// ConfirmAble. It refreshes the backpack instead of closing, then clears this flag, so the
    /// effect lasts one call.
    /// </summary>
    public bool _doNotCloseNextComfirm = false;

    /// <summary>
    /// Blocks taps right after the panel opens. It fades from black to clear, and Update
    /// deactivates it once noneTapEndAt has passed.
    /// </summary>
    public Image NoneTapArea;

    /// <summary>
    /// Wiring runs once per object, before any OnEnable, so the switch and upgrade sub-panels
    /// always start closed.
    /// </summary>
    protected virtual void Awake()
    {
        if (null == TabCtrl)
        {
            TabCtrl = GetComponent<UIItemChooseTabCtrl>();
        }
        // Selecting an already selected item head confirms it.
        this.TabCtrl.OnSelectedAgainDo = ConfirmUseCurrentItem;
        PanelChooseItemGunSwitch.ClosePanel();
        PanelChooseItemSkillSwitch.ClosePanel();
        PanelChooseItemGunUpgrade.ClosePanel();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        this.NoneTapArea.gameObject.SetActive(true);
        this.NoneTapArea.color = Color.black;
        // SetUpdate(true) makes the fade run on unscaled time, so it still plays while the game is
        // paused.
        this.NoneTapArea.DOFade(0f, 1f).SetUpdate(true);
        // The overlay is kept for 1.2 s, a little longer than the 1 s fade, so it is not removed
        // before the fade finishes.
        this.noneTapEndAt = Time.unscaledTime + 1.2f;
        ConfirmAble = true;

        // Paired with RemoveVoteStopCtrl in OnDisable. Every showing adds one vote and removes one
        // when hidden.
        GamePlayCtrl.Instance.AddVoteStopCtrl();
        this.CardCtrl.CheckAndShowCards();
        this.ScoreArea.CloseMe();
        GamePlayCtrl.Instance.Player.StopFire();
        UICanvas.Instance.PanelGamePlay.ClosePanel();
        // The flash filter on the main camera is optional, so it is switched off only if the
        // component is found.
        CameraFilterPack_Drawing_Manga_FlashWhite monza_flash = UnityEngine.Camera.main.gameObject.GetComponent<CameraFilterPack_Drawing_Manga_FlashWhite>();
        if (null != monza_flash)
        {
            monza_flash.enabled = false;
        }
        this.Backpack.gameObject.SetActive(true);
        this.Backpack.RefreshBackpack();
        CommBtnLayoutGrp.cellSize = new Vector2(CommBtnLayoutGrp.cellSize.x, 130);
        CommBtnLayoutGrp.padding.top = 0;
        // Buttons are only reconfigured in the Arcade sub-mode, the first one. In any other sub-mode
        // they keep the active states from the last time they were set.
        if (EndlessLevelModeCtrl.ESubMode.Arcade == GamePlayCtrl.Instance.EndlessLevelMode.SubMode)
        {
            switch (GamePlayCtrl.Instance.EndlessLevelMode.Charactor)
            {
                // Gambler sees only the gamble button among the category buttons. The extra top
                // padding lowers the remaining buttons.
                case ArcadeLevelModeCtrl.ECharactor.Gambler:
                    BtnGuns.SetActive(false);
                    BtnSkills.SetActive(false);
                    BtnAbilities.SetActive(false);
                    BtnGamble.SetActive(true);
                    CommBtnLayoutGrp.padding.top = 100;
                    break;
                default:
                    BtnGuns.SetActive(true);
                    BtnSkills.SetActive(true);
                    BtnAbilities.SetActive(true);
                    BtnGamble.SetActive(false);
                    break;
            }
            this.BtnGunUpgrade.SetActive(true);
            this.BtnRestoreHP.SetActive(true);
            this.BtnOverheat.SetActive(false);
            // Hacker rolls RandomIdx(100) on each showing. A result below overheat_rate (10), for
            // example 7, leaves Overheat as the only category button.
            switch (GamePlayCtrl.Instance.EndlessLevelMode.Charactor)
            {
                case ArcadeLevelModeCtrl.ECharactor.Hacker:
                    int overheat_rate = 10;
                    int ohRN = RandomUtil.RandomIdx(100);
                    if (ohRN < overheat_rate)
                    {
                        this.BtnOverheat.SetActive(true);
                        this.BtnGunUpgrade.SetActive(false);
                        this.BtnSkills.SetActive(false);
                        this.BtnAbilities.SetActive(false);
                        this.BtnGamble.SetActive(false);
                        this.BtnRestoreHP.SetActive(false);
                        this.BtnGuns.SetActive(false);
                    }
                    break;
            }
        }
        // Shows the remaining restores over the total, e.g. GetCanRestoreCnt 2 and
        // RestoreCanUseCnt 3 give "(2/3)" after the localized label.
        this.RestoreHPTxt.text = JsonLocalization.GetLanText("panel_resume_hp") + " (" + GamePlayCtrl.Instance.EndlessLevelMode.GetCanRestoreCnt() + "/" + GamePlayCtrl.Instance.EndlessLevelMode.RestoreCanUseCnt + ")";
        UISeqItem hp_seq_item = this.BtnRestoreHP.GetComponent<UISeqItem>();
        // The label is grey by default and turns white only in the branch where restoring is
        // actually usable.
        this.RestoreHPTxt.color = new Color(0.5f, 0.5f, 0.5f);
        // At full HP the button is disabled and its sequence item is skipped, so keyboard or
        // gamepad navigation passes over it.
        if (GamePlayCtrl.Instance.Player.CurrentHP == GamePlayCtrl.Instance.Player.MaxHP)
        {
            Button btnRestore = this.BtnRestoreHP.GetComponent<Button>();
            if (null != btnRestore)
            {
                btnRestore.interactable = false;
            }
            if (null != hp_seq_item)
            {
                this.BtnSeqController.AddTempSkipIdxByItem(hp_seq_item);
            }
        }
        else
        {
            Button btnRestore = this.BtnRestoreHP.GetComponent<Button>();
            if (null != btnRestore)
            {
                // Below full HP, the button is enabled only if the mode still allows a restore.
                // The skip added by the other branches is removed so navigation can reach the
                // button again.
                if (GamePlayCtrl.Instance.EndlessLevelMode.CanUseRestoreHP())
                {
                    btnRestore.interactable = true;
                    if (null != hp_seq_item)
                    {
                        this.BtnSeqController.RemoveTempSkipIdxByItem(hp_seq_item);
                    }
                    this.RestoreHPTxt.color = new Color(1f, 1f, 1f);
                }
                else
                {
                    btnRestore.interactable = false;
                    if (null != hp_seq_item)
                    {
                        this.BtnSeqController.AddTempSkipIdxByItem(hp_seq_item);
                    }
                }
            }
        }
        this.RefreshScore();
    }

    /// <summary>
    /// Writes this level's base, bonus and no-damage parts with a "+" prefix, e.g. base 120 shows
    /// "+120". The run total is written without a prefix.
    /// </summary>
    public void RefreshScore()
    {
        string noDamageStr = "";
        this.ScoreBase.text = "+" + GamePlayCtrl.Instance.EndlessLevelMode.BaseScoreThisLevel + noDamageStr;
        this.ScoreBonus.text = "+" + GamePlayCtrl.Instance.EndlessLevelMode.BonusScoreThisLevel;
        this.ScoreNoDamageCombo.text = "+" + GamePlayCtrl.Instance.EndlessLevelMode.NoDamageComboScoreThisLevel;
        this.ScoreTotal.text = "" + GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime;
    }

    /// <summary>
    /// Undoes OnEnable's side effects: the gameplay panel is reopened and refreshed, and the pause
    /// vote is withdrawn.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        UICanvas.Instance.PanelGamePlay.OpenPanel();
        UICanvas.Instance.PanelGamePlay.RefreshPanel();
        GamePlayCtrl.Instance.RemoveVoteStopCtrl();
    }

    /// <summary>
    /// Shows the category stage. The item list is hidden until a category is picked.
    /// </summary>
    public void OpenAdapt()
    {
        gameObject.SetActive(true);
        this.CategorySelectArea.SetActive(true);
        this.ItemSelectArea.SetActive(false);
    }

    /// <summary>
    /// Switches to the item stage and rebuilds the heads. Old heads are destroyed, and one UIItem
    /// prefab is instantiated per item under HeadItemParent. ReloadAllHeads then lets the tab
    /// control pick up the new children.
    /// </summary>
    public void RefreshByItems(Item[] items)
    {
        gameObject.SetActive(true);
        this.CategorySelectArea.SetActive(false);
        this.ItemSelectArea.SetActive(true);
        this.TabCtrl.CleanDesc();
        this.TabCtrl.DestroyAllHeads();
        for (int i = 0; i < items.Length; i++)
        {
            UIItem newButton = GameObject.Instantiate(Resources.Load<UIItem>("Prefabs/UI/UIItem"));
            newButton.transform.SetParent(this.TabCtrl.HeadItemParent);
            newButton.theItem = items[i];
            // SetParent keeps world scale by default, so the local scale is forced back to one
            // under the UI parent.
            newButton.transform.localScale = Vector3.one;
        }
        this.TabCtrl.ReloadAllHeads();
        // The retry button is refreshed whenever a list is shown, because its cost and star total
        // can change between showings.
        this.RefreshChooseAgainBtn();
    }

    /// <summary>
    /// Requests two gun items. The backpack is hidden while the list is up and is shown again by
    /// GoBackChooseAgain.
    /// </summary>
    public void ShowGunItems()
    {
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetGunCategoryItems(2);
        this.RefreshByItems(items);
        this.Backpack.gameObject.SetActive(false);
    }

    public void ShowSkillItems()
    {
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetSkillCategoryItems(2);
        this.RefreshByItems(items);
        this.Backpack.gameObject.SetActive(false);
    }

    public void ShowAbilityItems()
    {
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(2);
        // A null list means too few abilities are available. An alert is shown and the panel stays
        // at the category stage.
        if (null == items)
        {
            UICanvas.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_not_enough_ability"));
            return;
        }
        this.RefreshByItems(items);
        this.Backpack.gameObject.SetActive(false);
    }

    /// <summary>
    /// Pools up to three items from each category, with a null ability list contributing nothing.
    /// It then draws three distinct picks by removing each drawn entry, e.g. with 9 candidates the
    /// draws come from 9, 8 and then 7.
    /// </summary>
    public void ShowGamble()
    {
        Item[] guns = GamePlayCtrl.Instance.EndlessLevelMode.GetGunCategoryItems(3);
        Item[] skills = GamePlayCtrl.Instance.EndlessLevelMode.GetSkillCategoryItems(3);
        Item[] abilitys = GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(3);
        Item[] ret = new Item[3];
        List<Item> tmpCandidate = new List<Item>();
        for (int i = 0; i < guns.Length; i++)
        {
            tmpCandidate.Add(guns[i]);
        }
        for (int i = 0; i < skills.Length; i++)
        {
            tmpCandidate.Add(skills[i]);
        }
        if (null != abilitys)
        {
            for (int i = 0; i < abilitys.Length; i++)
            {
                tmpCandidate.Add(abilitys[i]);
            }
        }
        for (int i = 0; i < 3; i++)
        {
            int rdIdx = RandomUtil.RandomIdx(tmpCandidate.Count);
            ret[i] = tmpCandidate[rdIdx];
            tmpCandidate.RemoveAt(rdIdx);
        }
        this.RefreshByItems(ret);
        this.Backpack.gameObject.SetActive(false);
    }

    /// <summary>
    /// Holds an item passed to ConfirmUseSetItem. DoConfirmUseCurrentItem applies it instead of the
    /// selected head and clears it afterwards.
    /// </summary>
    private Item _tmpUseItem = null;
    /// <summary>
    /// Clears _tmpUseItem first so an item left from ConfirmUseSetItem cannot be applied in place
    /// of the selected head. Guns and skills go to the switch panel when the matching package
    /// reports -1 (no free slot); anything else is applied directly.
    /// </summary>
    public void ConfirmUseCurrentItem()
    {
        _tmpUseItem = null;
        UIItem itemHead = null;
        itemHead = (UIItem)(this.TabCtrl.CurrentSelected);
        if (null == itemHead)
        {
            Debug.Log("itemHead is null");
            return;
        }
        Debug.Log("itemHead " + itemHead);
        if (typeof(WeaponItem).IsInstanceOfType(itemHead.theItem))
        {
            //item type is gun
            int freeSlotIdx = GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx();
            if (freeSlotIdx == -1)
            {
                //no free slot
                this.PanelChooseItemGunSwitch.RefreshSwitchThings(itemHead.theItem);
            }
            else
            {
                this.DoConfirmUseCurrentItem();
            }
        }
        else if (typeof(SkillItem).IsInstanceOfType(itemHead.theItem))
        {
            //item type is skill
            int freeSlotIdx = GamePlayCtrl.Instance.Player.SkillPackage.GetFreeSlotIdx();
            if (freeSlotIdx == -1)
            {
                //no free slot
                this.PanelChooseItemSkillSwitch.RefreshSwitchThings(itemHead.theItem);
            }
            else
            {
                this.DoConfirmUseCurrentItem();
            }
        }
        else
        {
            this.DoConfirmUseCurrentItem();
        }
    }

    /// <summary>
    /// Same routing as ConfirmUseCurrentItem, but for an item supplied by the caller. Clearing the
    /// tab selection leaves the given item as the only candidate.
    /// </summary>
    public void ConfirmUseSetItem(Item item)
    {
        TabCtrl.CurrentSelected = null;
        _tmpUseItem = item;
        if (typeof(WeaponItem).IsInstanceOfType(item))
        {
            //item type is gun
            int freeSlotIdx = GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx();
            if (freeSlotIdx == -1)
            {
                //no free slot
                this.PanelChooseItemGunSwitch.RefreshSwitchThings(item);
            }
            else
            {
                this.DoConfirmUseCurrentItem();
            }
        }
        else if (typeof(SkillItem).IsInstanceOfType(item))
        {
            //item type is skill
            int freeSlotIdx = GamePlayCtrl.Instance.Player.SkillPackage.GetFreeSlotIdx();
            if (freeSlotIdx == -1)
            {
                //no free slot
                this.PanelChooseItemSkillSwitch.RefreshSwitchThings(item);
            }
            else
            {
                this.DoConfirmUseCurrentItem();
            }
        }
        else
        {
            this.DoConfirmUseCurrentItem();
        }
    }

    /// <summary>
    /// Applies the pending item, preferring _tmpUseItem over the selected head. If neither is set,
    /// no effect runs, but OnConfirmAction still fires and the panel still closes.
    /// </summary>
    public void DoConfirmUseCurrentItem()
    {
        Debug.Log("_doNotCloseNextComfirm=" + _doNotCloseNextComfirm);
        if (!_doNotCloseNextComfirm)
        {
            if (!ConfirmAble)
            {
                return;
            }
            this.ConfirmAble = false;
        }
        UIItem itemHead = null;
        itemHead = (UIItem)(this.TabCtrl.CurrentSelected);

        if (null != _tmpUseItem)
        {
            _tmpUseItem.RunEffect();
            _tmpUseItem = null;
        }
        else if (null != itemHead)
        {
            itemHead.theItem.RunEffect();
        }
        if (!_doNotCloseNextComfirm)
        {
            if (null != OnConfirmAction)
            {
                this.OnConfirmAction();
            }
            // The sub-panels are deactivated explicitly before the panel itself, so none of them
            // is left active when the panel is next shown.
            ItemSelectArea.SetActive(false);
            PanelChooseItemGunSwitch.gameObject.SetActive(false);
            PanelChooseItemSkillSwitch.gameObject.SetActive(false);
            PanelChooseItemGunUpgrade.gameObject.SetActive(false);

            gameObject.SetActive(false);
        }
        else
        {
            // Staying open, the backpack is redrawn to show the item just applied.
            this.Backpack.RefreshBackpack();
        }
        this._doNotCloseNextComfirm = false;
    }

    /// <summary>
    /// Spends one restore charge, heals to full, fires OnConfirmAction and records the use. For
    /// Hunter it also runs one of the two offered abilities, taking the second when the first is
    /// AIMilkLv1, before closing.
    /// </summary>
    public void RestorePlayerHP()
    {
        if (!ConfirmAble)
        {
            return;
        }
        this.ConfirmAble = false;
        GamePlayCtrl.Instance.EndlessLevelMode.UseRestoreHP();
        GamePlayCtrl.Instance.Player.RestoreHPFull();
        if (null != OnConfirmAction)
        {
            this.OnConfirmAction();
        }
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.UseHPRestoreCnt);
        if (ArcadeLevelModeCtrl.ECharactor.Hunter == GamePlayCtrl.Instance.EndlessLevelMode.Charactor)
        {
            Item[] ablilitys = GamePlayCtrl.Instance.EndlessLevelMode.GetAbilityCategoryItems(2);
            if (null != ablilitys)
            {
                if (ablilitys.Length > 0)
                {
                    if (typeof(AIMilkLv1).IsInstanceOfType(ablilitys[0]))
                    {
                        AbilityItem ai = (AbilityItem)ablilitys[1];
                        ai.RunEffect();
                    }
                    else
                    {
                        AbilityItem ai = (AbilityItem)ablilitys[0];
                        ai.RunEffect();
                    }
                }
            }
        }
        this.ClosePanel();
    }

    /// <summary>
    /// With a full gun package the choice goes to the upgrade sub-panel and returns without
    /// consuming the guard. Otherwise the current gun gains a level, and DoConfirmUseGunUpgrade
    /// finishes.
    /// </summary>
    public void ConfirmUseGunUpgrade()
    {
        if (!ConfirmAble)
        {
            return;
        }
        if (GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx() == -1)
        {
            this.PanelChooseItemGunUpgrade.RefreshSwitchThings();
            return;
        }
        GamePlayCtrl.Instance.Player.CurrGun.SetUpgradeLevelUp();

        this.DoConfirmUseGunUpgrade();
    }

    /// <summary>
    /// Consumes the guard, fires OnConfirmAction, records the upgrade and closes. It applies no
    /// upgrade itself; in ConfirmUseGunUpgrade the level-up happens just before this call.
    /// </summary>
    public void DoConfirmUseGunUpgrade()
    {
        if (!ConfirmAble)
        {
            return;
        }
        this.ConfirmAble = false;
        if (null != OnConfirmAction)
        {
            this.OnConfirmAction();
        }
        GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.UseGunUpgradeCnt);
        this.ClosePanel();
    }

    /// <summary>
    /// Ends the choice with no item effect. It consumes the guard, fires OnConfirmAction and
    /// closes, the same steps as GiveUp.
    /// </summary>
    public void Overheat()
    {
        if (!ConfirmAble)
        {
            return;
        }
        this.ConfirmAble = false;
        if (null != OnConfirmAction)
        {
            this.OnConfirmAction();
        }
        this.ClosePanel();
    }

    public void GiveUp()
    {
        if (!ConfirmAble)
        {
            return;
        }
        this.ConfirmAble = false;
        if (null != OnConfirmAction)
        {
            this.OnConfirmAction();
        }
        this.ClosePanel();
    }

    /// <summary>
    /// With no retries left, the button is disabled and the invalid look is shown. Otherwise it
    /// shows the cost and the spendable stars (saved plus run), with the cost in red when short,
    /// e.g. 4 saved + 2 run shows 6 against a cost of 7 in red.
    /// </summary>
    public void RefreshChooseAgainBtn()
    {
        if (GamePlayCtrl.Instance.EndlessLevelMode.ChooseAgainLeft <= 0)
        {
            this.BackToChooseAgainBtn.interactable = false;
            this.ChooseAgainUsable.SetActive(false);
            this.ChooseAgainInvalid.SetActive(true);
        }
        else
        {
            this.BackToChooseAgainBtn.interactable = true;
            this.ChooseAgainUsable.SetActive(true);
            this.ChooseAgainInvalid.SetActive(false);
            int cost = GamePlayCtrl.Instance.EndlessLevelMode.GetChooseAgainCost();
            this.TxtBackCost.text = "" + cost;
            this.TxtTotalStar.text = "" + (GameGlobalData.StarAmount + (int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime);
            if ((GameGlobalData.StarAmount + (int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime) >= cost)
            {
                this.TxtBackCost.color = Color.white;
            }
            else
            {
                this.TxtBackCost.color = Color.red;
            }
        }
    }

    /// <summary>
    /// Uses the same saved-plus-run sum as RefreshChooseAgainBtn to decide affordability. After
    /// paying, it returns to the category stage with the backpack visible and uses up one retry.
    /// </summary>
    public void GoBackChooseAgain()
    {
        int cost = GamePlayCtrl.Instance.EndlessLevelMode.GetChooseAgainCost();
        if ((GameGlobalData.StarAmount + (int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime) < cost)
        {
            UICanvas.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_not_enough_star"));
            return;
        }
        // Run stars are spent first. If they fall short, the saved total is charged the remainder,
        // for example cost 5 with 3 run stars charges 2 saved stars and leaves no run stars.
        if ((int)GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime >= cost)
        {
            GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime -= cost;
        }
        else
        {
            GameGlobalData.CostStars(cost - GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime);
            GamePlayCtrl.Instance.EndlessLevelMode.StarGotInRuntime = 0;
        }
        CategorySelectArea.SetActive(true);
        ItemSelectArea.SetActive(false);
        Backpack.gameObject.SetActive(true);
        GamePlayCtrl.Instance.EndlessLevelMode.ChooseAgainLeft--;
    }

    /// <summary>
    /// Unscaled time at which Update hides the tap-blocking overlay. It is set by OnEnable.
    /// </summary>
    protected float noneTapEndAt = -1f;
    /// <summary>
    /// Re-enables hotkeys one frame after a Resume call rather than inside it, then hides the
    /// overlay once its time has passed.
    /// </summary>
    protected void Update()
    {
        if (isNextFrameResumeItemSeq)
        {
            isNextFrameResumeItemSeq = false;
            this.ItemSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
        }
        if (isNextFrameResumeCategorySeq)
        {
            isNextFrameResumeCategorySeq = false;
            this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
        }
        if (noneTapEndAt <= Time.unscaledTime)
        {
            if (this.NoneTapArea.gameObject.activeInHierarchy)
            {
                this.NoneTapArea.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Highlights the sequence controller's current item and shows its localized name and
    /// description. It returns without change when there is no current item or it carries no
    /// UIItem.
    /// </summary>
    public void DispCurrentChooseItem()
    {
        UISeqItem currentSelectItem = ItemSeqController.GetCurrentItem();
        if (currentSelectItem == null)
        {
            return;
        }
        UIItem uiItem = currentSelectItem.GetComponent<UIItem>();
        if (uiItem == null)
        {
            return;
        }
        if (uiItem.OnSelectImage != null)
        {
            uiItem.OnSelectImage.gameObject.SetActive(true);
        }
        TxtItemTitle.text = uiItem.theItem.GetLocalizedName();
        TxtItemDescribe.text = uiItem.theItem.GetLocalizedDescribeWithExplanation();
    }

    /// <summary>
    /// Clears the highlight on every other item, the counterpart of DispCurrentChooseItem.
    /// </summary>
    public void DispNotCurrentChooseItem()
    {
        List<UISeqItem> notCurrentSeqItems = ItemSeqController.GetNotCurrentItems();
        for (int i = 0; i < notCurrentSeqItems.Count; i++)
        {
            UIItem uiItem = notCurrentSeqItems[i].GetComponent<UIItem>();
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

    /// <summary>
    /// Pending resume requests, consumed by the next Update.
    /// </summary>
    bool isNextFrameResumeItemSeq = false;
    bool isNextFrameResumeCategorySeq = false;
    /// <summary>
    /// Stop disables hotkeys at once and cancels any pending resume. Resume only sets the flag, so
    /// the re-enable happens in a later Update.
    /// </summary>
    public void StopItemChooseSeqCtrl()
    {
        isNextFrameResumeItemSeq = false;
        this.ItemSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = false;
    }
    public void ResumeItemChooseSeqCtrl()
    {
        isNextFrameResumeItemSeq = true;
    }

    public void StopCategoryChooseSeqCtrl()
    {
        isNextFrameResumeCategorySeq = false;
        this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = false;
    }

    public void ResumeCategoryChooseSeqCtrl()
    {
        isNextFrameResumeCategorySeq = true;
    }

}
