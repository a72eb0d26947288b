// The endless mode's part of the scene: the ranking panel (inactive until opened).
using UnityEngine;

public static partial class Scene
{
    private static void BuildEndless(GamePlayCtrl gamePlayCtrl, UICanvas canvas)
    {
        canvas.PanelRankLeaderboard.gameObject.SetActive(false);
    }
}
