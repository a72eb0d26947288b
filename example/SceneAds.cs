// The scene's part for ads and play limits: ADUtil and the two play-limit managers on active roots, and the
// alert, game-over and power panels under the canvas, inactive until shown.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    private static void BuildAds(UICanvas uiCanvas)
    {
        new GameObject("ADUtil").AddComponent<ADUtil>();
        new GameObject("PlayLimitMgr").AddComponent<PlayLimitMgr>();
        new GameObject("FreeCharactorPlayLimitMgr").AddComponent<FreeCharactorPlayLimitMgr>();

        uiCanvas.TipAlert.gameObject.SetActive(false);
        uiCanvas.PanelGameOver.AwardMulti = 3;
        uiCanvas.PanelGameOver.gameObject.SetActive(false);
        uiCanvas.PowerPurchaseCtrl.gameObject.SetActive(false);
        GiftButton(uiCanvas.PanelGuardSubMode.ArcadeModeCtrl.ADGiftButton);
    }

    // An option screen's gift button: a Button whose click plays the gift video, and ButtonTGift
    // showing the amount; hidden until the screen offers the gift.
    private static void GiftButton(GameObject adGiftButton)
    {
        adGiftButton.AddComponent<Button>();
        Wire(adGiftButton.AddComponent<ButtonTGift>(), "TGiftButton");
        adGiftButton.SetActive(false);
    }
}
