using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen's flash when a cursed enemy is hurt: the image shows and fades out over FadeTime.
/// </summary>
public class UICurseEffect : MonoBehaviour
{
    public Image CurseImage;

    public float FadeTime = 0.5f;

    public void DispOnCurse()
    {
        DOTween.Kill(CurseImage);
        gameObject.SetActive(true);
        Color c = CurseImage.color;
        c.a = 1f;
        CurseImage.color = c;
        CurseImage.DOFade(0f, FadeTime).OnComplete(() => gameObject.SetActive(false));
    }
}
