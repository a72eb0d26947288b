/*
 * Offers to swap a chest item into the player's loadout, or to give it up for bonus score.
 * ShowAndDoReplace opens the panel, fills the gun or skill switch from the chest item and rolls
 * the bonus. While the panel is open the joysticks are stopped, and closing it resumes them and
 * asks for a weapon and skill refresh on the next update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIForceReplaceTip : UIPanel
{
    public UIChestChooseItemGunSwitch ChestChooseItemGunSwitch;
    public UIChestChooseItemSkillSwitch ChestChooseItemSkillSwitch;

    public int Score;
    public Text AdditionScoreVal1;
    public Text AdditionScoreVal2;
    public Text AdditionScoreVal3;
    public Text AdditionScoreVal4;

    public void GiveUpItem()
    {
        ChestChooseItemGunSwitch.gameObject.SetActive(false);
        ChestChooseItemSkillSwitch.gameObject.SetActive(false);

        ClosePanel();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.StopAllJoyStick();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.ResumeAllJoyStick();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshWeaponAndSkillNextUpdate = true;
    }

    public void ShowAndDoReplace()
    {
        ChestChooseItemGunSwitch.gameObject.SetActive(false);
        ChestChooseItemSkillSwitch.gameObject.SetActive(false);

        // Activating the panel runs OnEnable; if the chest holds nothing, the panel stays open
        // with both switches hidden.
        this.gameObject.SetActive(true);

        Item item = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NotCalculateThingCtrl.ItemInChest;
        if (item == null)
        {
            return;
        }

        if (typeof(WeaponItem).IsAssignableFrom(item.GetType()))
        {
            // The offered gun gets the higher upgrade level of the two gun slots.
            int wlv0 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetUpgradeLv();
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetUpgradeLv() > wlv0)
            {
                wlv0 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetUpgradeLv();
            }
            ((WeaponItem)item).SetUpgradeLv(wlv0);

            ChestChooseItemGunSwitch.RefreshSwitchThings(item);
        }
        else
        if (typeof(SkillItem).IsAssignableFrom(item.GetType()))
        {
            ChestChooseItemSkillSwitch.RefreshSwitchThings(item);
        }

        // The int Random.Range excludes 16, so the bonus is 8 to 15 times the level number; level
        // 3 gives 24 to 45.
        Score = UnityEngine.Random.Range(8, 16) * (int)MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;

        string baseStr = JsonLocalization.GetLanText("score_title_bonus");
        AdditionScoreVal1.text = baseStr + " +" + Score;
        AdditionScoreVal2.text = AdditionScoreVal1.text;
        AdditionScoreVal3.text = AdditionScoreVal1.text;
        AdditionScoreVal4.text = AdditionScoreVal1.text;

    }

}
