/*
 * Tracks a stored count of free-character plays that regenerates over real time, using GameSave
 * for the count and a Unix-seconds timestamp for when the regen clock started. GetPLInfo credits
 * any regenerated plays, then reports the count left and a countdown, and seeds a full count the
 * first time it runs. CostPL spends a play and restarts the clock when the count first drops below
 * full.
 */
using UnityEngine;

public class FreeCharactorPlayLimitMgr : MonoSingleton<FreeCharactorPlayLimitMgr>
{
    public struct PLInfo
    {
        public int MaxPL;
        public int LeftPL;
        public int NextRegenSec;
        public string NextRegenDisp;
    }

    private string _keyLeftPL = "PL_FREE_CH_LEFT_AMT";
    private string _keyCountdownStartAt = "PL_FREE_CH_COUNTDOWN_START_AT";

    /// <summary>
    /// Seconds per regenerated play.
    /// </summary>
    private int _toRegenerateCD = 7200; //secs

    private int _maxPlayLimit = 1;
    private int _currentPlayLimit;

    public static int GetTimeStampNow()
    {
        return System.Convert.ToInt32((System.DateTime.UtcNow -
            new System.DateTime(1970, 1, 1)).TotalSeconds);
    }


    public int GetLeftPL()
    {
        var leftInfo = GameSave.GetInt(_keyLeftPL, 0);
        // A stored value above the cap is read as the cap.
        if (leftInfo > _maxPlayLimit)
            leftInfo = _maxPlayLimit;

        return leftInfo;
    }
    public void AddLeftPL(int addition=1)
    {
        var left = GetLeftPL();
        left = left + addition;
        if (left > _maxPlayLimit)
            left = _maxPlayLimit;
        GameSave.SetInt(_keyLeftPL, left);
    }



    protected bool ReducePL()
    {
        var left = GetLeftPL();
        if (left > 0)
        {
            left--;
            GameSave.SetInt(_keyLeftPL, left);
            return true;
        }

        return false;
    }


    public int GetCountdownStartAt()
    {
        return GameSave.GetInt(_keyCountdownStartAt, 0);
    }
    protected void SetCountdownStartAt(int timestamp)
    {
        Debug.Log("PL Countdown start at:" + timestamp);
        GameSave.SetInt(_keyCountdownStartAt, timestamp);
    }



    public PLInfo GetPLInfo()
    {
        PLInfo roInfo = new PLInfo();
        roInfo.MaxPL = _maxPlayLimit;
        roInfo.LeftPL = 0;
        roInfo.NextRegenSec = 0;
        roInfo.NextRegenDisp = "";

        var now = GetTimeStampNow();
        var countdownStatAt = GetCountdownStartAt();
        // Zero means no clock has started yet, so the first call fills up and starts the clock.
        if (countdownStatAt == 0)
        {
            SetCountdownStartAt(now);
            AddLeftPL(_maxPlayLimit);

            roInfo.LeftPL = _maxPlayLimit;

            return roInfo;
        }

        if (now >= countdownStatAt && GetLeftPL() < _maxPlayLimit)
        {
            var diff = now - countdownStatAt;

            // Example: with a 3000-second gap and 0 plays left, this is 0, so nothing is added and
            // NextRegenSec becomes 7200 − 3000 = 4200.
            var addtion = diff / _toRegenerateCD;
            if (addtion > 0)
            {
                AddLeftPL(addtion);
                // The clock moves forward only by whole periods, so time already passed toward the
                // next play is kept.
                SetCountdownStartAt(countdownStatAt + addtion * _toRegenerateCD);
            }

            if ( GetLeftPL() < _maxPlayLimit )
                roInfo.NextRegenSec = _toRegenerateCD - diff % _toRegenerateCD;
        }

        roInfo.LeftPL = GetLeftPL();

        if (roInfo.NextRegenSec > 0)
        {
            var min = roInfo.NextRegenSec / 60;
            var sec = roInfo.NextRegenSec % 60;
            // Minutes are not wrapped into hours, so 4200 seconds shows as "(70:00)".
            roInfo.NextRegenDisp = "(" + min.ToString("D2") + ":" + sec.ToString("D2") + ")";
        }

        return roInfo;
    }

    public bool CostPL()
    {
        if (ReducePL())
        {
            // Only the step down from a full count starts the clock; later spends leave it
            // running.
            if (GetLeftPL() == _maxPlayLimit - 1)
                SetCountdownStartAt(GetTimeStampNow());

            return true;
        }

        return false;

    }
    public bool CanPlayByLimit()
    {
        if (GetLeftPL() > 0)
            return true;

        Debug.Log("Can not play cause of limit");

        return false;
    }
}
