using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel of play. A panel over it stops the joysticks while it is open, so touches on it
/// neither move nor aim.
/// </summary>
public class UIPanelGamePlay : UIPanel
{
    public UICurseEffect OnCurseEffect;

    public Text TxtHP;

    public Image SkillIcon0;

    public Image SkillIcon1;

    /// <summary>
    /// Set when the equipment changed outside the panel; the next Update refreshes the weapon and
    /// skill displays.
    /// </summary>
    public bool RefreshWeaponAndSkillNextUpdate;

    protected void Update()
    {
        if (RefreshWeaponAndSkillNextUpdate)
        {
            RefreshWeaponAndSkillNextUpdate = false;
            RefreshFireAndSwitch();
            RefreshSkills();
        }
    }

    public override void RefreshPanel()
    {
        RefreshHPAsGameStart();
        RefreshFireAndSwitch();
        RefreshSkills();
    }

    /// <summary>
    /// HP as "cur/max", e.g. after a character's perk changed the maximum.
    /// </summary>
    public void RefreshHPAsGameStart()
    {
        Player player = MonoSingleton<GamePlayCtrl>.Instance.Player;
        TxtHP.text = player.CurrentHP + "/" + player.MaxHP;
    }

    /// <summary>
    /// The weapon switch buttons show the gun a swap would bring in.
    /// </summary>
    public void RefreshFireAndSwitch()
    {
        foreach (SwitchButton button in MonoSingleton<UICanvas>.Instance.GetComponentsInChildren<SwitchButton>(true))
        {
            button.RefreshButton();
        }
    }

    /// <summary>
    /// The icons of the two skill slots; an empty slot hides its icon.
    /// </summary>
    public void RefreshSkills()
    {
        SkillPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage;
        RefreshSkillIcon(SkillIcon0, package.Slot0Item);
        RefreshSkillIcon(SkillIcon1, package.Slot1Item);
    }

    private static void RefreshSkillIcon(Image icon, SkillItem skill)
    {
        icon.gameObject.SetActive(skill != null);
        if (skill != null)
        {
            icon.sprite = Resources.Load<Sprite>(skill.GetIconPath());
        }
    }

    public void StopAllJoyStick()
    {
        SetJoySticksEnabled(false);
    }

    public void ResumeAllJoyStick()
    {
        SetJoySticksEnabled(true);
    }

    protected void SetJoySticksEnabled(bool value)
    {
        foreach (Joystick joystick in MonoSingleton<UICanvas>.Instance.GetComponentsInChildren<Joystick>(true))
        {
            joystick.enabled = value;
        }
        foreach (GameJoyStickCtrl ctrl in MonoSingleton<UICanvas>.Instance.GetComponentsInChildren<GameJoyStickCtrl>(true))
        {
            ctrl.enabled = value;
        }
    }
}
