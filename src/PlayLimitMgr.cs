using UnityEngine;

/// <summary>
/// The power limit: plays left, at most _maxPlayLimit, one more for every whole regeneration
/// period of wall-clock time. The twin of FreeCharactorPlayLimitMgr, under its own keys.
/// </summary>
public class PlayLimitMgr : MonoSingleton<PlayLimitMgr>
{
    public struct PLInfo
    {
        public int MaxPL;
        public int LeftPL;
        public int NextRegenSec;
        public string NextRegenDisp;
    }

    private string _keyLeftPL = "PL_LEFT_AMT";
    private string _keyCountdownStartAt = "PL_COUNTDOWN_START_AT";

    private int _toRegenerateCD = 1200; //secs

    private int _maxPlayLimit = 10;

    private int GetLeftPL()
    {
        var left = GameSave.GetInt(_keyLeftPL, 0);
        return left > _maxPlayLimit ? _maxPlayLimit : left;
    }

    public void AddLeftPL(int addition)
    {
        var left = GetLeftPL() + addition;
        GameSave.SetInt(_keyLeftPL, left > _maxPlayLimit ? _maxPlayLimit : left);
    }

    public PLInfo GetPLInfo()
    {
        PLInfo info = new PLInfo();
        info.MaxPL = _maxPlayLimit;
        info.NextRegenDisp = "";

        var now = FreeCharactorPlayLimitMgr.GetTimeStampNow();
        var startAt = GameSave.GetInt(_keyCountdownStartAt, 0);
        // The first look starts the clock with the limit full.
        if (startAt == 0)
        {
            GameSave.SetInt(_keyCountdownStartAt, now);
            AddLeftPL(_maxPlayLimit);
        }
        else if (now >= startAt && GetLeftPL() < _maxPlayLimit)
        {
            // Whole periods only; the start moves by them, so the rest of a period carries over.
            var diff = now - startAt;
            var periods = diff / _toRegenerateCD;
            if (periods > 0)
            {
                AddLeftPL(periods);
                GameSave.SetInt(_keyCountdownStartAt, startAt + periods * _toRegenerateCD);
            }
            if (GetLeftPL() < _maxPlayLimit)
            {
                info.NextRegenSec = _toRegenerateCD - diff % _toRegenerateCD;
                info.NextRegenDisp = "(" + (info.NextRegenSec / 60).ToString("D2") + ":" + (info.NextRegenSec % 60).ToString("D2") + ")";
            }
        }

        info.LeftPL = GetLeftPL();
        return info;
    }

    public bool CanPlayByLimit()
    {
        if (GetLeftPL() > 0)
        {
            return true;
        }

        Debug.Log("Can not play cause of limit");
        return false;
    }
}
