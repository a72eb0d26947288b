/*
 * Drives the in-game HUD through its public handlers and the engine's frame stepping, then checks
 * what the scene shows. The areas covered are joystick aiming, camera follow, the gun switch
 * button, level and wave tips, the localized title, time-stopping panels and tab selection. The
 * tests mostly reach objects through GamePlayCtrl.Instance or by scene path. Many steps advance
 * time with Engine.Tick or Engine.Run before asserting, because the HUD only updates on frames.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HudTests : Play
{
    private static float LightAngle()
    {
        return GamePlayCtrl.Instance.LightSector.transform.eulerAngles.z;
    }

    /// <summary>
    /// Presses at a fixed screen point and drags to that point plus (x, y), so the offset alone
    /// sets the stick direction. The single 60 fps tick lets the light read the new stick value.
    /// </summary>
    private static void Drag(AdvancedFloatingJoystick stick, float x, float y)
    {
        stick.OnPointerDown(new PointerEventData { position = new Vector2(500f, 300f) });
        stick.OnDrag(new PointerEventData { position = new Vector2(500f + x, 300f + y) });
        Engine.Tick(1f / 60f);
    }

    [Fact]
    public void DraggingTheJoystickTurnsTheLight()
    {
        AdvancedFloatingJoystick stick = Find<AdvancedFloatingJoystick>("UICanvas/Joystick");
        // Dragging right is expected to point the light at 270 degrees, and dragging up at 0
        // degrees modulo 360.
        Drag(stick, 100f, 0f);
        Assert.Equal(270f, LightAngle(), 2);
        Drag(stick, 0f, 50f);
        Assert.Equal(0f, LightAngle() % 360f, 2);

        stick.OnPointerUp(new PointerEventData());
        // Half a second after release the stick is expected to be back at rest.
        Engine.Run(0.5f);
        Assert.Equal(0f, stick.Horizontal + stick.Vertical);

        // In Endless mode with ReverseAim set, the same rightward drag is expected to aim the
        // opposite way, at 90 degrees instead of 270.
        GamePlayCtrl.Instance.GamePlayMode = GameDef.EGamePlayMode.Endless;
        GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.ReverseAim = true;
        Drag(stick, 100f, 0f);
        Assert.Equal(90f, LightAngle(), 2);
    }

    [Fact]
    public void TheCameraEasesTowardsTheCharacter()
    {
        GamePlayCtrl.Instance.Player.transform.position = new Vector3(10f, 5f, 0f);
        Engine.Tick(1f / 60f);
        Transform cam = Camera.main.transform;
        // One frame after the character jumps to x = 10, the camera has only moved part of the
        // way, somewhere between 0.5 and 2, so it eases rather than snaps.
        Assert.InRange(cam.position.x, 0.5f, 2f);
        Engine.Run(3f);
        // After 3 s the camera settles at the character plus an offset of (+1, 0, -15): x 10 → 11,
        // y 5, z -15.
        Assert.Equal(11f, cam.position.x, 1);
        Assert.Equal(5f, cam.position.y, 1);
        Assert.Equal(-15f, cam.position.z, 1);
        // The background is expected to follow the camera's x.
        Assert.Equal(cam.position.x, GameObject.Find("Background").transform.position.x, 2);
    }

    [Fact]
    public void TheSwitchButtonShowsTheOtherGunOnceBothSlotsAreFull()
    {
        SwitchButton button = Find<SwitchButton>("UICanvas/GamePlayArea/SwitchBtn");
        GunPackage package = GamePlayCtrl.Instance.Player.GunPackage;
        package.Slot0 = GamePlayCtrl.Instance.PlayObjMgr.GetGunByFullName("GunsPools.MachineGun", null);
        package.Slot0Item = new WIMachineGun();
        GamePlayCtrl.Instance.Player.CurrGun = package.Slot0;
        button.RefreshButton();
        // With only Slot0 filled there is nothing to switch to, so the button is disabled and its
        // icon hidden.
        Assert.False(button.TheButton.interactable);
        Assert.False(button.ImgIcon.gameObject.activeSelf);

        package.Slot1 = GamePlayCtrl.Instance.PlayObjMgr.GetGunByFullName("GunsPools.MachineGun", null);
        package.Slot1Item = new WeaponItem();
        package.Slot1.UpgradeLevel = 2;
        button.RefreshButton();
        Assert.True(button.TheButton.interactable);
        // The button shows the slot that is not in use. While Slot0 is current, it shows Slot1's
        // item icon and its upgrade level 2 as "+2".
        Assert.Equal("Sprites/UI/Icons/Items/WeaponItem", button.ImgIcon.sprite.name);
        Assert.Equal("+2", button.TxtUpgradeLv.text);

        GamePlayCtrl.Instance.Player.CurrGun = package.Slot1;
        button.RefreshButton();
        Assert.Equal("Sprites/UI/Icons/Items/WIMachineGun", button.ImgIcon.sprite.name);
        // After switching to Slot1 the button shows Slot0's WIMachineGun. Slot0's upgrade level is
        // never set here, and its label is expected to be empty.
        Assert.Equal("", button.TxtUpgradeLv.text);
    }

    [Fact]
    public void LevelAndWaveTipsShowTheirNumberAndHideAgain()
    {
        UITipLevelStart level = GameObject.Find("UICanvas").transform.Find("TipLevelStart").GetComponent<UITipLevelStart>();
        UITipWaveStart wave = GameObject.Find("UICanvas").transform.Find("TipWaveStart").GetComponent<UITipWaveStart>();
        level.ShowLevel(3);
        wave.ShowWave(2);
        // Both tips start together. After 1 s the level tip is expected to be fully opaque and
        // both numbers formatted.
        Engine.Run(1f);
        Assert.Equal("Level 3", level.LevelText.text);
        Assert.Equal(1f, level.LevelText.color.a, 2);
        Assert.Equal("Wave 2", wave.WaveText.text);
        Engine.Run(2f);
        // At 3 s the wave tip is already hidden while the level tip is still up. The level tip
        // goes by 4.2 s.
        Assert.False(wave.gameObject.activeSelf);
        Assert.True(level.gameObject.activeSelf);
        Engine.Run(1.2f);
        Assert.False(level.gameObject.activeSelf);
    }

    [Fact]
    public void TheBigTitleFollowsTheLanguage()
    {
        UIBigTitle title = Find<UIBigTitle>("UICanvas/BigTitle");
        Assert.True(title.EnTitle.activeSelf);
        JsonLocalization.SetUseLan("Chinese");
        // The title picks its language only when it is enabled, so it is turned off and on again
        // after switching to Chinese.
        title.gameObject.SetActive(false);
        title.gameObject.SetActive(true);
        Assert.True(title.ChsTitle.activeSelf);
        Assert.False(title.EnTitle.activeSelf);
    }

    [Fact]
    public void TimeStopsWhileAnyTimeStopPanelIsOpen()
    {
        UIPanel first = Panel("First"), second = Panel("Second");
        first.OpenPanel();
        second.OpenPanel();
        // Time stays stopped while any time-stop panel is open. Closing the first of two panels
        // must not restart it; only closing the last does.
        Assert.Equal(0f, Time.timeScale);
        first.ClosePanel();
        Assert.Equal(0f, Time.timeScale);
        second.ClosePanel();
        Assert.Equal(1f, Time.timeScale);

        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Endless);
        GamePlayCtrl.Instance.EndlessLevelMode.RuntimeExtra.TimeFaster = true;
        first.FlashReopenPanel();
        Assert.Equal(0f, Time.timeScale);
        first.ClosePanel();
        // With Endless mode's TimeFaster set, closing the panel restores a time scale of 1.4
        // instead of 1.
        Assert.Equal(1.4f, Time.timeScale);
    }

    private static UIPanel Panel(string name)
    {
        GameObject go = Scene.Child(GameObject.Find("UICanvas").transform, name);
        // The object is created inactive so that UseTimeStop is already set when the panel
        // component first wakes on activation.
        go.SetActive(false);
        go.AddComponent<UIPanel>().UseTimeStop = true;
        return go.GetComponent<UIPanel>();
    }

    [Fact]
    public void TabsSelectOneHeadAtATime()
    {
        UITabCtrl tabs = Scene.Wire(Scene.Child(GameObject.Find("UICanvas").transform, "Tabs").AddComponent<UITabCtrl>(), "CurrentSelected");
        for (int i = 0; i < 3; i++)
        {
            GameObject head = Scene.Child(tabs.HeadItemParent, "Head" + i);
            head.AddComponent<Button>();
            Scene.Wire(head.AddComponent<UITabHead>(), "ButtProp");
        }
        // One frame lets the tab control collect the heads created under HeadItemParent into
        // TabHeads.
        Engine.Tick(1f / 60f);
        tabs.TabHeads[1].ButtProp.OnPointerClick(null);
        tabs.TabHeads[2].ButtProp.OnPointerClick(null);
        // Selecting head 2 after head 1 leaves only head 2 selected: head 1 returns to Unselected
        // and its highlight image is hidden.
        Assert.Same(tabs.TabHeads[2], tabs.CurrentSelected);
        Assert.Equal(UITabHead.EState.Unselected, tabs.TabHeads[1].State);
        Assert.True(tabs.TabHeads[2].OnSelectImage.gameObject.activeSelf);
        Assert.False(tabs.TabHeads[1].OnSelectImage.gameObject.activeSelf);
    }
}
