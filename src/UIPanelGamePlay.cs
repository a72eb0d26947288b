using UnityEngine;

/// <summary>
/// The panel of play. A panel over it stops the joysticks while it is open, so touches on it
/// neither move nor aim.
/// </summary>
public class UIPanelGamePlay : UIPanel
{
    public UICurseEffect OnCurseEffect;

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
