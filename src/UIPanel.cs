/*
 * Base for UI panels; panels flagged UseTimeStop pause the game through Time.timeScale while any
 * of them is open, counted in a static shared by all panels. Overrides of OnEnable and OnDisable
 * must call the base to keep the count right.
 */
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public static int TimeStopActivePanelCnt;
    public bool UseTimeStop;

    public virtual void Reset()
    {
    }

    protected virtual void OnEnable()
    {
        if (UseTimeStop)
        {
            TimeStopActivePanelCnt++;

            Time.timeScale = 0f;
        }
    }

    protected virtual void OnDisable()
    {
        if (UseTimeStop)
        {
            TimeStopActivePanelCnt--;

            // With two pausing panels open, closing one leaves the count at 1 and time stays
            // stopped; closing the last restores 1, or 1.4 in endless mode with TimeFaster.
            if (TimeStopActivePanelCnt <= 0)
            {
                Time.timeScale = 1f;

                if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless
                    && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.TimeFaster)
                {
                    Time.timeScale = 1.4f;
                }
            }
            else
            {
                Time.timeScale = 0f;
            }
        }
        Debug.Log("TimeStopActivePanelCnt=" + TimeStopActivePanelCnt);
    }

    public virtual void RefreshPanel()
    {
    }

    public virtual void OpenPanel()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs OnDisable then OnEnable, so the pause count dips and returns.
    /// </summary>
    public virtual void FlashReopenPanel()
    {
        ClosePanel();
        OpenPanel();
    }
}
