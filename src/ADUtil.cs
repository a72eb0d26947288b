/*
 * Manages ads for the game as a scene-persistent singleton that forwards interstitial, banner and
 * rewarded-video requests to a list of ad wrappers, and skips ads once the no-ads flag is stored
 * in PlayerPrefs. Each reward feature stores any pending amount, then builds an AdsDispResultRun
 * whose OnFinish pays it out, and hands that to ShowAwardVideo. The start time of a rewarded video
 * is shared state that gates the timed gift and the long-idle check. The timed gift is armed in
 * Update, rolled by GenTGiftAwardAmt, checked by IsGiftReady and paid and rescheduled by
 * ReceiveTGift.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ADUtil : MonoSingleton<ADUtil>
{
    /// <summary>
    /// Callbacks passed to a wrapper's ShowRewardVideoAd; any left null are skipped here, and
    /// OnStart is filled with a default by ShowAwardVideo.
    /// </summary>
    public class AdsDispResultRun
    {
        public UnityAction OnStart;
        public UnityAction OnFinish;
        public UnityAction OnError;
    }

    private static string _noadSaveKey = "IHateAds";

    public static bool IsUsingAD()
    {
        return true;
    }

    public static bool IsNoAdsPurchased()
    {
        // Any positive stored value counts as purchased; a missing key reads as 0.
        return PlayerPrefs.GetInt(_noadSaveKey, 0) > 0 ? true : false;
    }

    public static void SaveNoAdsPurchased()
    {
        PlayerPrefs.SetInt(_noadSaveKey, 1);
    }

    public static void RestoreNoAd()
    {
    }

    /// <summary>
    /// Awake always leaves at least one wrapper here: an existing UnityADWrap on this object, or a
    /// newly added one.
    /// </summary>
    private List<IAdsSdkWrap> _adsList = new List<IAdsSdkWrap>();

    /// <summary>
    /// Unscaled start time of the last rewarded video; -1 means none has started yet.
    /// </summary>
    private float _lastAwardVideoPlayTime = -1;

    /// <summary>
    /// Time at which the next timed gift may be rolled; a negative value makes Update arm it.
    /// </summary>
    private float _nextTGiftTime = -1;

    /// <summary>
    /// Wrapper tried first by ShowAwardVideo; it rotates through the list.
    /// </summary>
    private int _preferIdx = 0;
    private int _nextTGiftAwardAmt = 0;

    private bool _hasGotTGift = false;

    private int _nextMultiAwardAmt = 0;

    private int _nextEndlessMultiAwardAmt = 0;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (!IsUsingAD())
            return;


        var quickAds = GetComponent<UnityADWrap>();
        if (quickAds != null)
            _adsList.Add(quickAds);

        if (_adsList.Count == 0)
            _adsList.Add(gameObject.AddComponent<UnityADWrap>());


        for (var i=0; i<_adsList.Count; i++)
            _adsList[i].InitAD();

        _lastAwardVideoPlayTime = -1;
    }
    public bool ShowVideoAD()
    {
        // Returns true with no ad shown, so callers act as if the ad ran.
        if (IsNoAdsPurchased())
            return true;

        for (var i=0; i<_adsList.Count; i++)
            if (_adsList[i].ShowVideoAd())
                return true;

        return false;
    }
    public bool ShowAwardVideo(AdsDispResultRun adrr)
    {
        if (!IsUsingAD())
            return false;

        if (IsNoAdsPurchased()) 
        {
            // Paying out at once gives no-ads buyers the reward without watching.
            if (adrr.OnFinish != null)
                adrr.OnFinish();

            return true;
        }

        // Readiness is checked first, which also keeps an empty list from reaching the indexed
        // access below.
        if (!IsAwardVideoReady())
        {
            UICanvas.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("ad_no_ready"), 2.2f);
            return false;
        }


        if (adrr.OnStart == null)
            adrr.OnStart = OnAwardVideoStart;

        if (_adsList[_preferIdx].ShowRewardVideoAd(adrr))
        {
            // The index moves on only after the preferred wrapper succeeds, so success rotates the
            // first choice; with one wrapper it stays 0.
            _preferIdx++;
            if (_preferIdx >= _adsList.Count)
                _preferIdx = 0;
            return true;
        }

        // If the preferred wrapper fails, every wrapper is tried again from index 0, including the
        // preferred one.
        for (var i=0;i<_adsList.Count; i++)
        {
            if (_adsList[i].ShowRewardVideoAd(adrr))
                return true;
        }

        return false;
    }
    public void OnAwardVideoStart()
    {
        _lastAwardVideoPlayTime = Time.unscaledTime;
        Debug.Log("Last Award Video Play Time: " + _lastAwardVideoPlayTime);
    }
    public bool IsAwardVideoReady()
    {
        for (var i = 0; i < _adsList.Count; i++)
            if (_adsList[i].IsRewardVideoReady())
                return true;

        return false;
    }
    public bool IsAwardVideoNotHitForLong(int longTime = 1200)
    {
        // Example with the default 1200: with no video ever played, this becomes true once the app
        // has run over 1200 seconds; after a start at 100 it is true from 1300.
        if (_lastAwardVideoPlayTime <= 0 && Time.unscaledTime > longTime)
            return true;

        if (_lastAwardVideoPlayTime > 0 &&
            _lastAwardVideoPlayTime + longTime <= Time.unscaledTime)
            return true;

        return false;      
    }
    public int GetCurrentTGiftAwardAmt()
    {
        return _nextTGiftAwardAmt;
    }
    public bool IsGiftReady()
    {
        if (!IsUsingAD())
            return false;

        if (!IsAwardVideoReady())
            return false;

        if (_nextTGiftAwardAmt > 0)
        { 
            // A gift needs a rolled amount and at least 30 seconds since the last rewarded video
            // started, or no video at all.
            if (_lastAwardVideoPlayTime < 0 ||
                _lastAwardVideoPlayTime + 30f <= Time.unscaledTime)
                return true;
        }

        return false;
    }
    void GenTGiftAwardAmt()
    {

        var rolled = RandomUtil.RandomIdx(100, false);

        // Example: a roll of 45 falls in the 30 to 79 band and gives 1500.
        if (rolled < 8)
            _nextTGiftAwardAmt = 900;
        else if (rolled >= 8 && rolled < 30)
            _nextTGiftAwardAmt = 1000;
        else if (rolled >= 30 && rolled < 80)
            _nextTGiftAwardAmt = 1500;
        else if (rolled >= 80 && rolled < 92)
            _nextTGiftAwardAmt = 1800;
        else
            _nextTGiftAwardAmt = 2000;

        Debug.Log("_nextTGiftAwardAmt = " + _nextTGiftAwardAmt);
    }
    public void ReceiveTGift()
    {
        GameGlobalData.AddStars(_nextTGiftAwardAmt);
        _nextTGiftAwardAmt = 0;

        // The next gift can roll only 600 seconds after this payout.
        _nextTGiftTime = Time.unscaledTime + 600f;
    }
    public void ShowTGiftVideoAD()
    {
        // Zero means no gift is pending, so no ad is offered.
        if (_nextTGiftAwardAmt == 0)
            return;

        var adrr = new AdsDispResultRun();
        adrr.OnFinish = ReceiveTGift;
        ShowAwardVideo(adrr);

    }
    public void ShowMultiAwardVideoAD()
    {
        // Example: SavedGot 50 and AwardMulti 3 give 50 × (3 − 1) = 100.
        var amt = UICanvas.Instance.PanelGameOver.SavedGot * (UICanvas.Instance.PanelGameOver.AwardMulti - 1);
        // Kept in a field because ReceiveMultiAward runs later as the OnFinish callback and reads
        // it there.
        _nextMultiAwardAmt = amt;
        var adrr = new AdsDispResultRun();
        adrr.OnFinish = ReceiveMultiAward;
        ShowAwardVideo(adrr);
    }
    public void ReceiveMultiAward()
    {
        GameGlobalData.AddStars(_nextMultiAwardAmt);

        UICanvas.Instance.PanelGameOver.RefreshAfterMultiAward(_nextMultiAwardAmt);
        _nextMultiAwardAmt = 0;
    }

    public void ShowEndlessMultiAwardVideoAD()
    {
        var amt = UICanvas.Instance.PanelGameOver.EndlessSavedGot * (UICanvas.Instance.PanelGameOver.AwardMulti - 1);
        _nextEndlessMultiAwardAmt = amt;
        var adrr = new AdsDispResultRun();
        adrr.OnFinish = ReceiveEndlessMultiAward;
        ShowAwardVideo(adrr);
    }
    public void ReceiveEndlessMultiAward()
    {
        GameGlobalData.AddStars(_nextEndlessMultiAwardAmt);

        UICanvas.Instance.PanelGameOver.RefreshEndlessAfterMultiAward(_nextEndlessMultiAwardAmt);
        _nextEndlessMultiAwardAmt = 0;
    }
    public void ShowFreeAwardVideo()
    {
        var adrr = new AdsDispResultRun();
        // An empty callback still gives the no-ads path something to call.
        adrr.OnFinish = Nothing;
        ShowAwardVideo(adrr);
    }
    public void Nothing()
    {
    }

    public void ShowPowerVideoAD()
    {
        var adrr = new AdsDispResultRun();
        adrr.OnFinish = ReceivePower;
        ShowAwardVideo(adrr);
    }
    public void ReceivePower()
    {
        var playTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);

        // The count is lowered by one first, so a stored 12 is read as 11 and still earns 5.
        playTimes--;
        if (playTimes < 12)
            PlayLimitMgr.Instance.AddLeftPL(5);
        else if (playTimes < 20)
            PlayLimitMgr.Instance.AddLeftPL(3);
        else if (playTimes < 30)
            PlayLimitMgr.Instance.AddLeftPL(2);
        else
            PlayLimitMgr.Instance.AddLeftPL(1);

        UICanvas.Instance.PowerPurchaseCtrl.Close();
    }

    public void ShowFreeClassVideoAD()
    {
        var adrr = new AdsDispResultRun();
        adrr.OnFinish = ReceiveFreeClass;
        ShowAwardVideo(adrr);
    }
    public void ReceiveFreeClass()
    {
        UICanvas.Instance.PanelGuardSubMode.ArcadeModeCtrl.SetThisTimeFree();
        UICanvas.Instance.PanelGuardSubMode.ArcadeModeCtrl.Play();

    }
    public bool ShowBannerAD()
    {
        if (IsNoAdsPurchased())
            return true;

        for (var i = 0; i < _adsList.Count; i++)
            if (_adsList[i].ShowBannerAd())
                return true;

        return false;
    }
    public void HideBannerAD()
    {
        for (var i = 0; i < _adsList.Count; i++)
            _adsList[i].HideBannerAd();
    }

    protected void Update()
    {
        if (_nextTGiftTime < 0)
            _nextTGiftTime = Time.unscaledTime + 120f;

        // A new amount is rolled only while none is pending, so an unclaimed gift is never
        // replaced.
        if (_nextTGiftTime > 0 && 
            _nextTGiftAwardAmt == 0 &&
            _nextTGiftTime <= Time.unscaledTime)
        {
            GenTGiftAwardAmt();
        }
    }
}
