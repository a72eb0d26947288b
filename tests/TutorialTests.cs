/*
 * Checks how the tutorial controller shows, delays and closes its named mask objects. Open looks a
 * mask up by child name and reports whether it is active. The tests step the engine to check each
 * delay, including masks that time themselves out and a button that appears while the time scale
 * is 0.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Play
{
    private static UITutorialCtrl Tutorial
    {
        get { return UICanvas.Instance.TutorialCtrl; }
    }

    private static bool Open(string mask)
    {
        return Tutorial.transform.Find(mask).gameObject.activeSelf;
    }

    [Fact]
    public void MasksOpenByNameAtOnceOrAfterTheirDelayWhilePlaying()
    {
        Tutorial.ShowTutorial("ChooseGun");
        Assert.True(Open("ChooseGun"));

        Tutorial.RunMissionTutorial(1);
        Engine.Run(0.5f);
        // Mission tutorials do nothing unless a game is being played, so the mask is still closed
        // after 0.5 s.
        Assert.False(Open("Mission1First"));

        GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
        Tutorial.RunMissionTutorial(1);
        Assert.False(Open("Mission1First"));
        Engine.Run(0.2f);
        // Once a game is running, the mission mask opens after a short delay, under 0.2 s, not at
        // once.
        Assert.True(Open("Mission1First"));

        Tutorial.ShowTutorial("ChooseAbility", 0.5f);
        // CloseAll also cancels a show that is still waiting on its delay, so ChooseAbility never
        // opens.
        Tutorial.CloseAll();
        Engine.Run(1f);
        Assert.False(Open("ChooseGun"));
        Assert.False(Open("Mission1First"));
        Assert.False(Open("ChooseAbility"));

        Tutorial.ShowTutorial("NoSuchMask");
        // GetComponentsInChildren skips inactive objects, so an empty result means an unknown name
        // opened nothing.
        Assert.Empty(Tutorial.GetComponentsInChildren<TutorialMask>());
    }

    [Fact]
    public void MaskStopsTheJoystickAndRevealsItsButtonAfterRealTime()
    {
        Joystick joystick = Find<Joystick>("UICanvas/Joystick");
        // With the time scale at 0 the button still appears between 0.9 and 1.1 s, so the mask's
        // timer runs on unscaled time.
        Time.timeScale = 0f;
        Tutorial.ShowTutorial("ChooseSkill");
        GameObject ok = Tutorial.transform.Find("ChooseSkill/BtnOK").gameObject;
        Assert.False(ok.activeSelf);
        Assert.False(joystick.enabled);
        Engine.Run(0.9f);
        Assert.False(ok.activeSelf);
        Engine.Run(0.2f);
        Assert.True(ok.activeSelf);

        ok.GetComponent<UnityEngine.UI.Button>().OnPointerClick(null);
        Assert.False(Open("ChooseSkill"));
        // Clicking OK closes the mask and gives the joystick back. Showing the mask again hides OK
        // for a fresh wait.
        Assert.True(joystick.enabled);
        Tutorial.ShowTutorial("ChooseSkill");
        Assert.False(ok.activeSelf);
    }

    [Fact]
    public void LongPressAndSkillButtonMasksHideThemselves()
    {
        Tutorial.ShowTutorial("Mission6First");
        Tutorial.ShowTutorial("Mission7First");
        // These two masks leave the joystick enabled.
        Assert.True(Find<Joystick>("UICanvas/Joystick").enabled);
        Engine.Run(7.9f);
        Assert.True(Open("Mission6First"));
        Engine.Run(0.2f);
        // Mission6First closes itself at about 8 s, and Mission7First within about 2 s after that.
        Assert.False(Open("Mission6First"));
        Assert.True(Open("Mission7First"));
        Engine.Run(2f);
        Assert.False(Open("Mission7First"));
    }
}
