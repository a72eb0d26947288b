/*
 * Runs the reward-choice panel shown between arcade levels. The player first picks a category
 * (guns, skills, abilities, gamble, HP restore, gun upgrade, overheat, boss room or huge wave) and
 * then one item from a generated list. OnEnable pauses play through a vote-stop, hides the
 * gameplay panel and chooses which category buttons appear from difficulty, level number,
 * character and ability state. The Show methods build item arrays and pass them to RefreshByItems,
 * which fills the tab control; confirming runs the item's effect, invokes OnItemConfirmAction and
 * closes the panel. ConfirmAble is a latch that only OnEnable re-arms, so each guarded action runs
 * at most once per opening.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Rewired;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIPanelChooseItem : UIPanel
{
	/// <summary>
	/// Falls back to a UIItemChooseTabCtrl on the same GameObject when none is assigned. Selecting
	/// an already selected tab head again is routed to ConfirmUseCurrentItem. The three sub-panels
	/// start closed and open only when a full slot or a gun upgrade asks for them.
	/// </summary>
	protected virtual void Awake()
	{
		if (this.TabCtrl == null)
		{
			this.TabCtrl = base.GetComponent<UIItemChooseTabCtrl>();
		}
		this.TabCtrl.OnSelectedAgainDo = new UnityAction(this.ConfirmUseCurrentItem);
		this.PanelChooseItemGunSwitch.ClosePanel();
		this.PanelChooseItemSkillSwitch.ClosePanel();
		this.PanelChooseItemGunUpgrade.ClosePanel();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// The overlay starts black and fades to transparent over 1 second on unscaled time, so it
		// still runs while play is paused. noneTapEndAt keeps the overlay active 0.2 seconds past
		// the fade, until Update hides it.
		this.NoneTapArea.gameObject.SetActive(true);
		this.NoneTapArea.color = Color.black;
		this.NoneTapArea.DOFade(0f, 1f).SetUpdate(true);
		this.noneTapEndAt = Time.unscaledTime + 1.2f;
		// Re-arms the one-shot latch that every guarded confirm path clears.
		this.ConfirmAble = true;
		// Paired with RemoveVoteStopCtrl in OnDisable; each opening adds exactly one vote, and
		// OnDisable removes it.
		MonoSingleton<GamePlayCtrl>.Instance.AddVoteStopCtrl();
		this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
		MonoSingleton<GamePlayCtrl>.Instance.Player.StopFire();
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.ClosePanel();
		CameraFilterPack_Drawing_Manga_FlashWhite mangaFlash = Camera.main.gameObject.GetComponent<CameraFilterPack_Drawing_Manga_FlashWhite>();
		if (mangaFlash != null)
		{
			mangaFlash.enabled = false;
		}
		this.Backpack.gameObject.SetActive(true);
		this.Backpack.RefreshBackpack();
		this.NormalTip.SetActive(true);
		this.BossTip.SetActive(false);
		// Resets layout defaults on every opening, because later branches shrink the cell height
		// to 130 or add 100 top padding; without this reset, values from the previous opening
		// would carry over.
		this.CommBtnLayoutGrp.cellSize = new Vector2(this.CommBtnLayoutGrp.cellSize.x, 145f);
		this.CommBtnLayoutGrp.padding.top = 0;
		// The upgraded gun button area shows only on Hard from level 6 on; for example, Hard level
		// 5 and any Normal level use the normal area.
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber >= 6)
			{
				this.GunBtnNormalArea.SetActive(false);
				this.GunBtnUpgradedArea.SetActive(true);
			}
			else
			{
				this.GunBtnNormalArea.SetActive(true);
				this.GunBtnUpgradedArea.SetActive(false);
			}
		}
		else
		{
			this.GunBtnNormalArea.SetActive(true);
			this.GunBtnUpgradedArea.SetActive(false);
		}
		// When the boss room is available, only the Boss button (and HugeWave, if allowed) stays
		// visible, and the boss tip replaces the normal tip. BtnHugeWave is only switched on here
		// and is switched off by EnterBossRoom and FaceHugeWave.
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.CanEnterBossRoom())
		{
			this.BtnOverheat.SetActive(false);
			this.BtnGuns.SetActive(false);
			this.BtnSkills.SetActive(false);
			this.BtnAbilities.SetActive(false);
			this.BtnGamble.SetActive(false);
			this.BtnGunUpgrade.SetActive(false);
			this.BtnRestoreHP.SetActive(false);
			this.BtnBoss.SetActive(true);
			this.BtnEscape.SetActive(false);
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.CanFaceHugeWave())
			{
				this.BtnHugeWave.SetActive(true);
			}
			this.NormalTip.SetActive(false);
			this.BossTip.SetActive(true);
		}
		else
		{
			// The Gambler gets a single Gamble button instead of the three category buttons, and
			// 100 top padding moves the shorter button list down.
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Gambler)
			{
				this.BtnGuns.SetActive(false);
				this.BtnSkills.SetActive(false);
				this.BtnAbilities.SetActive(false);
				this.BtnGamble.SetActive(true);
				this.CommBtnLayoutGrp.padding.top = 100;
			}
			else
			{
				this.BtnGuns.SetActive(true);
				this.BtnSkills.SetActive(true);
				this.BtnAbilities.SetActive(true);
				this.BtnGamble.SetActive(false);
			}
			this.BtnRestoreHP.SetActive(true);
			this.BtnOverheat.SetActive(false);
			this.BtnBoss.SetActive(false);
			this.BtnEscape.SetActive(false);
			// Gun upgrade appears only on Hard from level 4 on. Cells shrink to 130 high to make
			// room for the extra button.
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
			{
				if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber >= 4)
				{
					this.BtnGunUpgrade.SetActive(true);
					this.CommBtnLayoutGrp.cellSize = new Vector2(this.CommBtnLayoutGrp.cellSize.x, 130f);
				}
				else
				{
					this.BtnGunUpgrade.SetActive(false);
				}
			}
			else
			{
				this.BtnGunUpgrade.SetActive(false);
			}
			// Runs after the choices above and overrides them: while MilkLv1 is in use without its
			// token award, Guns is the only category left.
			if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.IsUsing() && !MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.HasTokenAward())
			{
				this.BtnGunUpgrade.SetActive(false);
				this.BtnSkills.SetActive(false);
				this.BtnAbilities.SetActive(false);
				this.BtnGamble.SetActive(false);
				this.BtnRestoreHP.SetActive(false);
				this.BtnGuns.SetActive(true);
			}
			else if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Hacker)
			{
				// The Hacker rolls for an overheat offer: the roll passes when RandomIdx returns
				// below 13, or below 8 on Hard. When it passes, Overheat replaces every other
				// category.
				int overheatPercent = 13;
				if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
				{
					overheatPercent = 8;
				}
				if (RandomUtil.RandomIdx(100, false) < overheatPercent)
				{
					this.BtnOverheat.SetActive(true);
					this.BtnGunUpgrade.SetActive(false);
					this.BtnSkills.SetActive(false);
					this.BtnAbilities.SetActive(false);
					this.BtnGamble.SetActive(false);
					this.BtnRestoreHP.SetActive(false);
					this.BtnGuns.SetActive(false);
				}
			}
		}
		// Builds the label as the localized text followed by "
		// (GetCanRestoreCnt/RestoreCanUseCnt)".
		this.RestoreHPTxt.text = string.Concat(new object[]
		{
			JsonLocalization.GetLanText("panel_resume_hp", Array.Empty<string>()),
			" (",
			MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetCanRestoreCnt(),
			"/",
			MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.RestoreCanUseCnt,
			")"
		});
		UISeqItem restoreSeqItem = this.BtnRestoreHP.GetComponent<UISeqItem>();
		// Grey is the default; the label turns white only in the branch where restoring is
		// actually allowed.
		this.RestoreHPTxt.color = new Color(0.5f, 0.5f, 0.5f);
		// At full HP the restore button is disabled and its sequence item is registered as a
		// temporary skip, so sequential navigation passes over it. Below full HP, CanUseRestoreHP
		// decides, and the skip is added or removed to match.
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP == MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP)
		{
			Button restoreBtn = this.BtnRestoreHP.GetComponent<Button>();
			if (restoreBtn != null)
			{
				restoreBtn.interactable = false;
			}
			if (restoreSeqItem != null)
			{
				this.BtnSeqController.AddTempSkipIdxByItem(restoreSeqItem);
			}
		}
		else
		{
			Button restoreBtn = this.BtnRestoreHP.GetComponent<Button>();
			if (restoreBtn != null)
			{
				if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.CanUseRestoreHP())
				{
					restoreBtn.interactable = true;
					if (restoreSeqItem != null)
					{
						this.BtnSeqController.RemoveTempSkipIdxByItem(restoreSeqItem);
					}
					this.RestoreHPTxt.color = new Color(1f, 1f, 1f);
				}
				else
				{
					restoreBtn.interactable = false;
					if (restoreSeqItem != null)
					{
						this.BtnSeqController.AddTempSkipIdxByItem(restoreSeqItem);
					}
				}
			}
		}
		this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
		// In the tutorial, category hotkeys are stopped and levels 1 to 3 each show their own
		// tutorial; the early returns only skip the remaining level checks.
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial)
		{
			this.StopCategoryChooseSeqCtrl();
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 1)
			{
				MonoSingleton<UICanvas>.Instance.TutorialCtrl.ShowTutorial("ChooseGun", 0f);
				return;
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 2)
			{
				MonoSingleton<UICanvas>.Instance.TutorialCtrl.ShowTutorial("ChooseSkill", 0f);
				return;
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 3)
			{
				MonoSingleton<UICanvas>.Instance.TutorialCtrl.ShowTutorial("ChooseAbility", 0f);
			}
		}
	}

	/// <summary>
	/// Undoes OnEnable: reopens and refreshes the gameplay panel and removes the vote-stop this
	/// panel added.
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.OpenPanel();
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshPanel();
		MonoSingleton<GamePlayCtrl>.Instance.RemoveVoteStopCtrl();
	}

	/// <summary>
	/// Shows the category step; the item step stays hidden until a Show method calls
	/// RefreshByItems.
	/// </summary>
	public void OpenAsCategorySelect()
	{
		base.gameObject.SetActive(true);
		this.CategorySelectArea.SetActive(true);
		this.ItemSelectArea.SetActive(false);
	}

	/// <summary>
	/// Tutorial level 1 replaces the generated list with exactly a machine gun and a flame gun, so
	/// the tutorial offers fixed choices; levels 2 and 3 do the same for skills and abilities
	/// below.
	/// </summary>
	public void ShowGunItems()
	{
		Item[] gunCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetGunCategoryItems();
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 1)
		{
			gunCategoryItems = new Item[2];
			gunCategoryItems[0] = new WIMachineGun();
			gunCategoryItems[1] = new WIFlameGun();
		}
		this.RefreshByItems(gunCategoryItems);
		this.Backpack.gameObject.SetActive(false);
	}

	public void ShowSkillItems()
	{
		Item[] skillCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetSkillCategoryItems();
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 2)
		{
			skillCategoryItems = new Item[2];
			skillCategoryItems[0] = new SIElectricFence();
			skillCategoryItems[1] = new SICircularSaw();
		}
		this.RefreshByItems(skillCategoryItems);
		this.Backpack.gameObject.SetActive(false);
	}

	public void ShowAbilityItems()
	{
		Item[] abilityCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetAbilityCategoryItems();
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber == 3)
		{
			abilityCategoryItems = new Item[2];
			abilityCategoryItems[0] = new AIMaxHPLv1();
			abilityCategoryItems[1] = new AIVisionLv1();
		}
		this.RefreshByItems(abilityCategoryItems);
		this.Backpack.gameObject.SetActive(false);
	}

	/// <summary>
	/// Pools every gun, skill and ability candidate and draws three. Each pick is removed before
	/// the next draw, so the three entries are distinct; for example, a pool of 9 is drawn from as
	/// 9, 8, then 7.
	/// </summary>
	public void ShowGamble()
	{
		Item[] gunCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetGunCategoryItems();
		Item[] skillCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetSkillCategoryItems();
		Item[] abilityCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetAbilityCategoryItems();
		Item[] picks = new Item[3];
		List<Item> candidates = new List<Item>();
		for (int i = 0; i < gunCategoryItems.Length; i++)
		{
			candidates.Add(gunCategoryItems[i]);
		}
		for (int j = 0; j < skillCategoryItems.Length; j++)
		{
			candidates.Add(skillCategoryItems[j]);
		}
		for (int k = 0; k < abilityCategoryItems.Length; k++)
		{
			candidates.Add(abilityCategoryItems[k]);
		}
		for (int l = 0; l < 3; l++)
		{
			int pickIdx = RandomUtil.RandomIdx(candidates.Count, false);
			picks[l] = candidates[pickIdx];
			candidates.RemoveAt(pickIdx);
		}
		this.RefreshByItems(picks);
		this.Backpack.gameObject.SetActive(false);
	}

	/// <summary>
	/// Escape only clears the latch, notifies the listener and closes; it has no game effect of its
	/// own here.
	/// </summary>
	public void DoEscape()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		this.ClosePanel();
	}

	/// <summary>
	/// Consumes one restore charge, heals to full and counts the use in the runtime statistics. For
	/// the Hacker, it also runs the effect of the first offered ability, or of the second one when
	/// the first is MilkLv1.
	/// </summary>
	public void RestorePlayerHP()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.UseRestoreHP();
		MonoSingleton<GamePlayCtrl>.Instance.Player.RestoreHPFull();
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.UseHPRestoreCnt, 1);
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Hacker)
		{
			Item[] abilityCategoryItems = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetAbilityCategoryItems();
			if (abilityCategoryItems.Length > 0)
			{
				if (abilityCategoryItems[0] is AIMilkLv1)
				{
					(abilityCategoryItems[1] as AbilityItem).RunEffect();
				}
				else
				{
					(abilityCategoryItems[0] as AbilityItem).RunEffect();
				}
			}
		}
		this.ClosePanel();
	}

	/// <summary>
	/// Ignored while the button is hidden, so a hotkey cannot trigger it when, for example,
	/// RefreshByItems has hidden it in the tutorial.
	/// </summary>
	public void GiveUp()
	{
		if (!this.GiveUpBtn.activeInHierarchy)
		{
			return;
		}
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		this.ClosePanel();
	}

	/// <summary>
	/// Same latch, notify and close sequence as DoEscape; this method adds no effect of its own.
	/// </summary>
	public void Overheat()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		this.ClosePanel();
	}

	/// <summary>
	/// Does not use the ConfirmAble latch: the panel stays open and switches from the boss-only
	/// layout to the normal category choice. It enters the boss room and heals fully, and restoring
	/// HP is hidden because the heal has already happened.
	/// </summary>
	public void EnterBossRoom()
	{
		MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.EnterBossRoom();
		MonoSingleton<GamePlayCtrl>.Instance.Player.RestoreHPFull();
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor != ArcadeLevelModeCtrl.ECharactor.Gambler)
		{
			this.BtnGuns.SetActive(true);
			this.BtnSkills.SetActive(true);
			this.BtnAbilities.SetActive(true);
			this.BtnGamble.SetActive(false);
		}
		else
		{
			this.BtnGuns.SetActive(false);
			this.BtnSkills.SetActive(false);
			this.BtnAbilities.SetActive(false);
			this.BtnGamble.SetActive(true);
			this.CommBtnLayoutGrp.padding.top = 100;
		}
		this.BtnRestoreHP.SetActive(false);
		this.BtnBoss.SetActive(false);
		this.BtnEscape.SetActive(false);
		this.BtnHugeWave.SetActive(false);
		this.Backpack.RefreshBackpack();
		// Same Hard level 4 gun upgrade rule as in OnEnable.
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber >= 4)
			{
				this.BtnGunUpgrade.SetActive(true);
				return;
			}
			this.BtnGunUpgrade.SetActive(false);
			return;
		}
		else
		{
			this.BtnGunUpgrade.SetActive(false);
		}
	}

	/// <summary>
	/// Like EnterBossRoom, but it neither calls ArcadeLevelMode nor heals, so the HP restore button
	/// is shown again with the interactable state OnEnable gave it.
	/// </summary>
	public void FaceHugeWave()
	{
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor != ArcadeLevelModeCtrl.ECharactor.Gambler)
		{
			this.BtnGuns.SetActive(true);
			this.BtnSkills.SetActive(true);
			this.BtnAbilities.SetActive(true);
			this.BtnGamble.SetActive(false);
		}
		else
		{
			this.BtnGuns.SetActive(false);
			this.BtnSkills.SetActive(false);
			this.BtnAbilities.SetActive(false);
			this.BtnGamble.SetActive(true);
			this.CommBtnLayoutGrp.padding.top = 100;
		}
		this.BtnRestoreHP.SetActive(true);
		this.BtnHugeWave.SetActive(false);
		this.BtnBoss.SetActive(false);
		this.BtnEscape.SetActive(false);
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber >= 4)
			{
				this.BtnGunUpgrade.SetActive(true);
				return;
			}
			this.BtnGunUpgrade.SetActive(false);
			return;
		}
		else
		{
			this.BtnGunUpgrade.SetActive(false);
		}
	}

	/// <summary>
	/// Switches to the item step, destroys the old heads, creates one UIItem per entry under
	/// HeadItemParent and only then calls ReloadAllHeads, so the tab control sees the new heads. An
	/// empty array leaves no heads to choose from.
	/// </summary>
	public void RefreshByItems(Item[] items)
	{
		base.gameObject.SetActive(true);
		this.CategorySelectArea.SetActive(false);
		this.ItemSelectArea.SetActive(true);
		this.TabCtrl.DestroyAllHeads();
		this.TabCtrl.CleanDesc();
		for (int i = 0; i < items.Length; i++)
		{
			// localScale is reset below because SetParent keeps the world transform by default,
			// which can leave the new head scaled by the parent.
			UIItem uiitem = UnityEngine.Object.Instantiate<UIItem>(Resources.Load<UIItem>("Prefabs/UI/UIItem"));
			uiitem.transform.SetParent(this.TabCtrl.HeadItemParent);
			uiitem.theItem = items[i];
			uiitem.transform.localScale = Vector3.one;
		}
		this.TabCtrl.ReloadAllHeads();
		this.RefreshChooseAgainBtn();
		// The tutorial hides Give Up and Rechoose; GiveUp and GoBackChooseAgain check that
		// visibility before acting.
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial)
		{
			this.GiveUpBtn.SetActive(false);
			this.RechooseBtn.SetActive(false);
			return;
		}
		this.GiveUpBtn.SetActive(true);
		this.RechooseBtn.SetActive(true);
	}

	/// <summary>
	/// Returns when nothing is selected. A weapon or skill whose package has no free slot
	/// (GetFreeSlotIdx returns -1) opens the matching switch panel instead of being applied; every
	/// other item is applied at once.
	/// </summary>
	public void ConfirmUseCurrentItem()
	{
		UIItem uiitem = null;
		uiitem = (UIItem)this.TabCtrl.CurrentSelected;
		if (uiitem == null)
		{
			return;
		}
		if (typeof(WeaponItem).IsInstanceOfType(uiitem.theItem))
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx() == -1)
			{
				this.PanelChooseItemGunSwitch.RefreshSwitchThings(uiitem.theItem);
				return;
			}
			this.DoConfirmUseCurrentItem();
			return;
		}
		else if (typeof(SkillItem).IsInstanceOfType(uiitem.theItem))
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.GetFreeSlotIdx() == -1)
			{
				this.PanelChooseItemSkillSwitch.RefreshSwitchThings(uiitem.theItem);
				return;
			}
			this.DoConfirmUseCurrentItem();
			return;
		}
		else
		{
			this.DoConfirmUseCurrentItem();
		}
	}

	/// <summary>
	/// CurrentSelected is cast and used without a null check, so callers need a selection. The
	/// GameObject is deactivated directly, which still triggers OnDisable.
	/// </summary>
	public void DoConfirmUseCurrentItem()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		UIItem uiitem = null;
		uiitem = (UIItem)this.TabCtrl.CurrentSelected;
		uiitem.theItem.RunEffect();
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Checks the latch without clearing it; DoConfirmUseGunUpgrade clears it. With no free gun
	/// slot, the upgrade panel opens instead; otherwise the current gun's upgrade level is raised
	/// before confirming.
	/// </summary>
	public void ConfirmUseGunUpgrade()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.GetFreeSlotIdx() == -1)
		{
			this.PanelChooseItemGunUpgrade.RefreshSwitchThings();
			return;
		}
		MonoSingleton<GamePlayCtrl>.Instance.Player.CurrGun.SetUpgradeLevelUp();
		this.DoConfirmUseGunUpgrade();
	}

	/// <summary>
	/// Clears the latch, notifies the listener, counts one gun upgrade in the statistics and
	/// closes.
	/// </summary>
	public void DoConfirmUseGunUpgrade()
	{
		if (!this.ConfirmAble)
		{
			return;
		}
		this.ConfirmAble = false;
		if (this.OnItemConfirmAction != null)
		{
			this.OnItemConfirmAction();
		}
		MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.UseGunUpgradeCnt, 1);
		this.ClosePanel();
	}

	/// <summary>
	/// The button is hidden in the tutorial and disabled when no rechoose is left. Otherwise it
	/// shows the cost against global plus run stars, in red when short; for example, 2 global and 3
	/// run stars against a cost of 5 shows a total of 5 in white.
	/// </summary>
	public void RefreshChooseAgainBtn()
	{
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial)
		{
			this.BackToChooseAgainBtn.gameObject.SetActive(false);
		}
		else
		{
			this.BackToChooseAgainBtn.gameObject.SetActive(true);
		}
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.ChooseAgainLeft <= 0 || MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.IsTutorial)
		{
			this.BackToChooseAgainBtn.interactable = false;
			this.ChooseAgainUsable.SetActive(false);
			this.ChooseAgainInvalid.SetActive(true);
			return;
		}
		this.BackToChooseAgainBtn.interactable = true;
		this.ChooseAgainUsable.SetActive(true);
		this.ChooseAgainInvalid.SetActive(false);
		int chooseAgainCost = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetChooseAgainCost();
		this.TxtBackCost.text = string.Concat(chooseAgainCost);
		this.TxtTotalStar.text = string.Concat(GameGlobalData.StarAmount + (int)MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime);
		if (GameGlobalData.StarAmount + (int)MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime >= chooseAgainCost)
		{
			this.TxtBackCost.color = Color.white;
			return;
		}
		this.TxtBackCost.color = Color.red;
	}

	/// <summary>
	/// Requires a visible Rechoose button, a remaining rechoose and enough global plus run stars; a
	/// shortfall shows an alert and charges nothing.
	/// </summary>
	public void GoBackChooseAgain()
	{
		if (!this.RechooseBtn.activeInHierarchy)
		{
			return;
		}
		if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.ChooseAgainLeft <= 0)
		{
			return;
		}
		int chooseAgainCost = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.GetChooseAgainCost();
		if (GameGlobalData.StarAmount + (int)MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime < chooseAgainCost)
		{
			MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_not_enough_star", Array.Empty<string>()), 2.2f);
			return;
		}
		// Stars earned in this run are spent first. Global stars are charged only for the
		// shortfall. Example: cost 5 with 3 run stars calls CostStars(2) and leaves no run stars;
		// with 7 run stars, 2 run stars remain and global stars are untouched.
		if ((int)MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime >= chooseAgainCost)
		{
			ArcadeLevelModeCtrl arcadeLevelMode = MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode;
			arcadeLevelMode.StarGotInRuntime = (ObscuredInt)((int)arcadeLevelMode.StarGotInRuntime - chooseAgainCost);
		}
		else
		{
			GameGlobalData.CostStars(chooseAgainCost - (int)MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime);
			MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.StarGotInRuntime = 0;
		}
		// Returns to the category step with the backpack shown, then uses up one rechoose.
		this.CategorySelectArea.SetActive(true);
		this.ItemSelectArea.SetActive(false);
		this.Backpack.gameObject.SetActive(true);
		MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.ChooseAgainLeft--;
	}

	/// <summary>
	/// The Resume methods only set flags, which are applied here, so hotkeys come back one frame
	/// after the Resume call rather than in the same frame.
	/// </summary>
	protected void Update()
	{
		if (this.isNextFrameResumeItemSeq)
		{
			this.isNextFrameResumeItemSeq = false;
			this.ItemSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
		}
		if (this.isNextFrameResumeCategorySeq)
		{
			this.isNextFrameResumeCategorySeq = false;
			this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
		}
		// Hides the overlay once its time has passed, and only while it is still active.
		if (this.noneTapEndAt <= Time.unscaledTime && this.NoneTapArea.gameObject.activeInHierarchy)
		{
			this.NoneTapArea.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Highlights the current item in ItemSeqController and shows its localized title and
	/// description; it returns quietly when there is no current item or it has no UIItem.
	/// </summary>
	public void DispCurrentChooseItem()
	{
		UISeqItem currentItem = this.ItemSeqController.GetCurrentItem();
		if (currentItem == null)
		{
			return;
		}
		UIItem uiItem = currentItem.GetComponent<UIItem>();
		if (uiItem == null)
		{
			return;
		}
		if (uiItem.OnSelectImage != null)
		{
			uiItem.OnSelectImage.gameObject.SetActive(true);
		}
		this.TxtItemTitle.text = uiItem.theItem.GetLocalizedName();
		this.TxtItemDescribe.text = uiItem.theItem.GetLocalizedDescribeWithExplanation();
	}

	/// <summary>
	/// Counterpart of DispCurrentChooseItem: clears the selection highlight on every other item.
	/// </summary>
	public void DispNotCurrentChooseItem()
	{
		List<UISeqItem> notCurrentItems = this.ItemSeqController.GetNotCurrentItems();
		for (int i = 0; i < notCurrentItems.Count; i++)
		{
			UIItem uiItem = notCurrentItems[i].GetComponent<UIItem>();
			if (uiItem != null && uiItem.OnSelectImage != null)
			{
				uiItem.OnSelectImage.gameObject.SetActive(false);
			}
		}
	}

	public void StopItemChooseSeqCtrl()
	{
		this.ItemSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = false;
	}

	public void ResumeItemChooseSeqCtrl()
	{
		this.isNextFrameResumeItemSeq = true;
	}

	public void StopCategoryChooseSeqCtrl()
	{
		this.BtnSeqController.GetComponent<UIHotKeyDealer>().IsHotKeyUsable = false;
	}

	public void ResumeCategoryChooseSeqCtrl()
	{
		this.isNextFrameResumeCategorySeq = true;
	}

	/// <summary>
	/// Invoked by each confirm path before the panel closes; it may be null.
	/// </summary>
	public UnityAction OnItemConfirmAction;

	public UIItemChooseTabCtrl TabCtrl;

	/// <summary>
	/// Opened by ConfirmUseCurrentItem when the gun package has no free slot.
	/// </summary>
	public UIPanelChooseItemGunSwitch PanelChooseItemGunSwitch;

	/// <summary>
	/// Opened by ConfirmUseCurrentItem when the skill package has no free slot.
	/// </summary>
	public UIPanelChooseItemSkillSwitch PanelChooseItemSkillSwitch;

	/// <summary>
	/// Opened by ConfirmUseGunUpgrade when the gun package has no free slot.
	/// </summary>
	public UIPanelChooseItemGunUpgrade PanelChooseItemGunUpgrade;

	public GameObject CategorySelectArea;

	public GameObject ItemSelectArea;

	/// <summary>
	/// Its activeInHierarchy gates GiveUp.
	/// </summary>
	public GameObject GiveUpBtn;

	/// <summary>
	/// Its activeInHierarchy gates GoBackChooseAgain.
	/// </summary>
	public GameObject RechooseBtn;

	public UIBackpack Backpack;

	public GameObject NormalTip;

	public GameObject BossTip;

	public GameObject BtnGuns;

	public GameObject BtnSkills;

	public GameObject BtnAbilities;

	public GameObject BtnRestoreHP;

	public Text RestoreHPTxt;

	public GameObject BtnGamble;

	public GameObject BtnBoss;

	public GameObject BtnEscape;

	public GameObject BtnHugeWave;

	public GameObject BtnGunUpgrade;

	public GameObject BtnOverheat;

	public GameObject GunBtnNormalArea;

	public GameObject GunBtnUpgradedArea;

	public Button BackToChooseAgainBtn;

	public Text TxtBackCost;

	public Text TxtTotalStar;

	public GameObject ChooseAgainUsable;

	public GameObject ChooseAgainInvalid;

	/// <summary>
	/// OnEnable resets its cell height to 145 and top padding to 0 before the branches change them.
	/// </summary>
	public GridLayoutGroup CommBtnLayoutGrp;

	/// <summary>
	/// Category button sequence; its UIHotKeyDealer is switched by StopCategoryChooseSeqCtrl and
	/// ResumeCategoryChooseSeqCtrl.
	/// </summary>
	public UISeqController BtnSeqController;

	/// <summary>
	/// Item sequence; DispCurrentChooseItem and DispNotCurrentChooseItem read its current and other
	/// items.
	/// </summary>
	public UISeqController ItemSeqController;

	public Text TxtItemTitle;

	public Text TxtItemDescribe;

	public Image NoneTapArea;

	/// <summary>
	/// Set by OnEnable and cleared by the first guarded confirm action.
	/// </summary>
	protected bool ConfirmAble;

	/// <summary>
	/// Unscaled time after which Update hides NoneTapArea; OnEnable sets it to 1.2 seconds ahead.
	/// </summary>
	protected float noneTapEndAt = -1f;

	/// <summary>
	/// Set by ResumeItemChooseSeqCtrl and consumed by the next Update.
	/// </summary>
	private bool isNextFrameResumeItemSeq;

	/// <summary>
	/// Set by ResumeCategoryChooseSeqCtrl and consumed by the next Update.
	/// </summary>
	private bool isNextFrameResumeCategorySeq;
}
