/*
 * Plays a credits roll. ReadyToScroll opens the panel and places the text at ScrollFrom; after
 * Delay seconds, StartScroll starts the optional BGM and tweens the text linearly to ScrollTo over
 * Duration seconds. When the tween completes, CheckAndClose moves on according to CloseToGo, which
 * OpenInOptions and OpenInGameEnd set before starting.
 */
using UnityEngine;
using DG.Tweening;

public class UIPanelCredit : UIPanel
{
    public enum ECloseToGo
    {
        NoWhere,
        MainMenu,
        Config,
    }
    public RectTransform ScrollTextArea;
    public float ScrollFrom;
    public float ScrollTo;
    public float Duration = 30f;
    public float Delay = 1f;
    public string BGM;
    /// <summary>
    /// Keeps its last value if ReadyToScroll is called directly.
    /// </summary>
    protected ECloseToGo CloseToGo = ECloseToGo.NoWhere;
    protected Tweener _playingTweener;
    public override void ClosePanel()
    {
        base.ClosePanel();
        // Cancelling the pending StartScroll and killing the tween without completing it keep
        // CheckAndClose from running after a manual close.
        CancelInvoke();
        if (_playingTweener != null)
        {
            _playingTweener.Kill(false);
        }
    }
    public void ReadyToScroll()
    {
        OpenPanel();
        ScrollTextArea.localPosition = new Vector3(0, ScrollFrom, 0);
        Invoke("StartScroll", Delay);
    }
    public void OpenInOptions()
    {
        CloseToGo = ECloseToGo.Config;
        ReadyToScroll();
    }
    public void OpenInGameEnd()
    {
        CloseToGo = ECloseToGo.MainMenu;
        ReadyToScroll();
    }
    public void CheckAndClose()
    {
        if (gameObject.activeInHierarchy)
        {
            if (CloseToGo == ECloseToGo.MainMenu)
            {
                MonoSingleton<UICanvas>.Instance.EnterMainPanel();
            }
            else if (CloseToGo == ECloseToGo.Config && MonoSingleton<GameMainCtrl>.Instance.MainState != GameMainCtrl.EMainState.GamePlaying)
            {
                MonoSingleton<UICanvas>.Instance.EnterConfigPanel();
            }
        }
    }
    public void StartScroll()
    {
        if(!string.IsNullOrEmpty(BGM))
        {
            MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName(BGM, true);
        }
        ScrollTextArea.localPosition = new Vector3(0, ScrollFrom, 0);
        // Example: with Duration 30, the text moves from ScrollFrom to ScrollTo at a constant rate
        // over 30 seconds.
        _playingTweener = ScrollTextArea.DOAnchorPosY(ScrollTo, Duration).SetEase(Ease.Linear).OnComplete(CheckAndClose);
    }
}
