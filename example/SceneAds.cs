// The scene's part for ads and play limits: the two play-limit managers on active roots, and the
// alert, game-over and power panels under the canvas, inactive until shown.
using UnityEngine;

public static partial class Scene
{
    private static void BuildAds(UICanvas uiCanvas)
    {
        new GameObject("PlayLimitMgr").AddComponent<PlayLimitMgr>();
        new GameObject("FreeCharactorPlayLimitMgr").AddComponent<FreeCharactorPlayLimitMgr>();

        uiCanvas.TipAlert.gameObject.SetActive(false);
        uiCanvas.PanelGameOver.gameObject.SetActive(false);
        uiCanvas.PowerPurchaseCtrl.gameObject.SetActive(false);
    }
}
