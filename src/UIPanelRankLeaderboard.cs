using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The endless ranking: the best score saved on this device. While it is open, the hot keys of
/// the panel that opened it are off; closing gives them back.
/// </summary>
public class UIPanelRankLeaderboard : UIPanel
{
    public Text TxtMyBestScore;

    protected UIHotKeyDealer _openerHotKeyDealer;

    public void Open(UIHotKeyDealer hotKeyDealer)
    {
        _openerHotKeyDealer = hotKeyDealer;
        if (_openerHotKeyDealer != null)
        {
            _openerHotKeyDealer.IsHotKeyUsable = false;
        }
        TxtMyBestScore.text = "" + EndlessLevelModeCtrl.GetMaxRankScore();
        OpenPanel();
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        if (_openerHotKeyDealer != null)
        {
            _openerHotKeyDealer.IsHotKeyUsable = true;
            _openerHotKeyDealer = null;
        }
    }
}
