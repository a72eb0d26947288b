/*
 * Shows one statistic as "name: value", refreshed each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatDispItem : MonoBehaviour
{
    public GameStatistic.EItem DispItem;
    public Text Txt;

    public void OnEnable() {
        Txt.text = DispItem.ToString() + ": " + GameStatistic.GetStatNumber(DispItem);
    }
}
