/// <summary>
/// The choice of play mode; holds the arcade option screen.
/// </summary>
public class UIPanelGuardSubMode : UIPanel
{
    public UIArcadeModeOptionCtrl ArcadeModeCtrl;
}
