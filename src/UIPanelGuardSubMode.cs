/// <summary>
/// The choice of play mode; holds the arcade and endless option screens.
/// </summary>
public class UIPanelGuardSubMode : UIPanel
{
    public UIArcadeModeOptionCtrl ArcadeModeCtrl;

    public UIEndlessModeCtrl EndlessModeCtrl;
}
