/*
 * Fills a popup with an achievement's icon, name and description. It then slides the popup in from
 * the left, holds it, slides it out and destroys it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAchGotTipItem : MonoBehaviour {
    public Image BG, Icon;
    public Text Name, Desc;

    public void DispAchievementItem(GameAchievementBase item) {
        Icon.sprite = Resources.Load<Sprite>(item.GetIconPath());
        Icon.color = item.GetIconColor();
        Name.text = item.GetAchLocalDispName();
        Desc.text = item.GetAchLocalDesc();
        DoDispAnim();
    }

    public void DoDispAnim() {
        float offsetX44inch = 0;
        // Screens wider than 2.05:1 move the resting position 120 units to the right.
        if ((float)Screen.width / Screen.height > 2.05f) {
            offsetX44inch = 120;
        }
        // The background fade loops back and forth with no loop limit.
        BG.DOFade(1.0f, 0.2f).SetLoops(-1, LoopType.Yoyo);
        RectTransform rt = GetComponent<RectTransform>();
        // Always starts off-screen at x = -500, whatever its current position is.
        rt.anchoredPosition = new Vector2(-500, rt.anchoredPosition.y);
        // SetUpdate(true) runs both slides on unscaled time, so they play even at zero time scale.
        // The popup rests for 4 s before sliding out.
        rt.DOAnchorPosX(0 + offsetX44inch, 0.8f).SetUpdate(true)
          .OnComplete(() => {
              rt.DOAnchorPosX(-500, 0.8f).SetUpdate(true).SetDelay(4.0f)
                .OnComplete(() => {
                    Destroy(gameObject);
                });
          });
    }
}
