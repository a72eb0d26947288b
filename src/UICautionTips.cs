/*
 * Panel that pauses all gameplay joysticks while it is open and resumes them when it closes. It
 * can also keep one child hidden until a set number of real-time seconds after opening.
 */
using UnityEngine;

public class UICautionTips : UIPanel
{
    public GameObject DelayToShow;
    public float DelayShowSec;
    protected float _toShowDelayTime;

    protected override void OnEnable()
    {
        base.OnEnable();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.StopAllJoyStick();

        if (DelayToShow != null && DelayShowSec > 0) {
            DelayToShow.SetActive(false);
            // realtimeSinceStartup ignores time scale, so the delay still runs while the game is
            // paused.
            _toShowDelayTime = Time.realtimeSinceStartup + DelayShowSec;
        }
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.ResumeAllJoyStick();
    }

    void Update() {
        if (_toShowDelayTime > 0 && _toShowDelayTime <= Time.realtimeSinceStartup) {
            DelayShowThing();
            // Setting -1 marks the delay as done, so the child is shown once per enable.
            _toShowDelayTime = -1;
        }
    }

    public void DelayShowThing() {
        DelayToShow.SetActive(true);
    }
}
