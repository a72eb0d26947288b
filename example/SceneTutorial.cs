// The scene's tutorial part: the story and pass panels, and the tutorial masks under TutorialCtrl.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    private static void BuildTutorial(UICanvas uiCanvas)
    {
        uiCanvas.PanelStory.gameObject.SetActive(false);
        uiCanvas.PanelPass.gameObject.SetActive(false);
    }
}
