using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short alert line. It hides itself after its duration in unscaled time, so it also goes away
/// while a panel has stopped the game's time.
/// </summary>
public class UITipAlert : MonoBehaviour
{
    public Text TxtInfo;

    private const float DefaultDuration = 2.2f;

    private float _hideAt;

    /// <summary>A duration of 0 or less shows it for the default 2.2 s.</summary>
    public void ShowAlertInfo(string info, float duration = 0)
    {
        TxtInfo.text = info;
        _hideAt = Time.unscaledTime + (duration > 0 ? duration : DefaultDuration);
        gameObject.SetActive(true);
    }

    protected void Update()
    {
        if (Time.unscaledTime >= _hideAt)
        {
            gameObject.SetActive(false);
        }
    }
}
