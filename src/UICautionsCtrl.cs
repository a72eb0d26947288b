/*
 * Finds caution panels among its children by name and opens them at once or after a delay.
 * CheckAndShowTip opens one only while the saved value "CAUTION_" plus its name is still zero, and
 * SetCautionNeverShow sets that value to 1.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class UICautionsCtrl : MonoBehaviour
{
    public UICautionTips GetCautionTipByName(string name)
    {
        // Transform.Find with a plain name searches only direct children.
        Transform t = this.transform.Find(name);
        if (t != null)
        {
            return t.GetComponent<UICautionTips>();
        }
        return null;
    }

    public void ShowTutorial(string maskPanelName, float delayTime = 0)
    {
        UICautionTips ctip = GetCautionTipByName(maskPanelName);
        if (ctip == null)
        {
            Debug.LogError("bad caution tip panel name");
            return;
        }

        if (delayTime > 0)
        {
            // WaitForSeconds uses scaled time, so a zero time scale stalls this delay.
            StartCoroutine(DelayShow(ctip, delayTime));
        }
        else
        {
            ctip.OpenPanel();
        }
    }

    IEnumerator DelayShow(UICautionTips tm, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        tm.OpenPanel();
    }

    public void CheckAndShowTip(string cautionName, float delayTime = 0) 
    {
        // Any nonzero saved value suppresses the tip; nothing here sets it back to zero.
        int neverCount = GameSave.GetInt("CAUTION_" + cautionName, 0);
        if (neverCount == 0)
        {
            ShowTutorial(cautionName, delayTime);
        }
    }

    public static void SetCautionNeverShow(string cautionName)
    {
        GameSave.SetInt("CAUTION_" + cautionName, 1);
    }
}
