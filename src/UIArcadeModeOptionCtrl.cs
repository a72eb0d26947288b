/*
 * Runs the arcade mode start screen: the player scrolls to a difficulty and a character and sees
 * the star cost, and Play charges the stars and starts the game. With ads in use, OnEnable starts
 * two repeating polls, one for the gift button and one keeping _isUsingFreeAdPlay in step with
 * video readiness and the free play count. Each change of that flag rebuilds the cost area through
 * OnCharactorFocusChanged. Play reads both flags: _isUsingFreeAdPlay sends a paid character to a
 * video, and _isThisTimeFree, set by SetThisTimeFree, waives one charge.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIArcadeModeOptionCtrl : MonoBehaviour
{
    public UIScrollFocus DifficultFocus;
    public UIScrollFocus CharactorFocus;

    public GameObject NoCostPlay;
    public GameObject HasCostPlay;
    public Text OwnNumber;
    public Text CostNumber;

    public GameObject ADGiftButton;

    public GameObject PowerArea;
    public Text TxtPowerNum;
    public Text TxtPowerRegenTimer;

    public GameObject FreePlayArea;

    /// <summary>
    /// True while the free-by-video offer takes the place of the star cost; set in OnEnable and
    /// kept current by RefreshFreeCharactorArea.
    /// </summary>
    private bool _isUsingFreeAdPlay;
    /// <summary>
    /// OnEnable resets this, so SetThisTimeFree only counts when called after the screen is shown.
    /// </summary>
    private bool _isThisTimeFree;

    public Text TxtFreeCharactorPowerRegenTimer;

    public void Awake()
    {
        // Removed in OnDestroy, so a destroyed screen gets no focus callbacks.
        CharactorFocus.OnFocusChanged += OnCharactorFocusChanged;

        // Stays hidden until RefreshADTGift finds a gift ready.
        ADGiftButton.SetActive(false);

        PowerArea.SetActive(false);
    }

    public void OnDestroy()
    {
        CharactorFocus.OnFocusChanged -= OnCharactorFocusChanged;
    }

    public void OnEnable()
    {
        // Drops the polls of an earlier opening, so only one of each runs.
        CancelInvoke();
        if (ADUtil.IsUsingAD())
        {
            FreePlayArea.SetActive(false);
            if (ADUtil.IsNoAdsPurchased())
            {
                PowerArea.SetActive(false);
            }
            // The first calls run at once, then every 1 s and 0.3 s.
            InvokeRepeating("RefreshADTGift", 0, 1);
            InvokeRepeating("RefreshFreeCharactorArea", 0, 0.3f);

            _isUsingFreeAdPlay = false;
            int TotalPlayTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1;
            // All five must hold: no ad removal bought, an award video not hit for a while and
            // ready, under 50 recorded plays and free plays left. For example, a stored 49 gives
            // 48 and passes, and a stored 51 gives 50 and fails.
            if (!ADUtil.IsNoAdsPurchased() &&
                MonoSingleton<ADUtil>.Instance.IsAwardVideoNotHitForLong(10) &&
                MonoSingleton<ADUtil>.Instance.IsAwardVideoReady() &&
                TotalPlayTimes < 50 &&
                MonoSingleton<FreeCharactorPlayLimitMgr>.Instance.GetLeftPL() > 0)
            {
                _isUsingFreeAdPlay = true;
            }
        }

        RefreshStarNumberWhenChanged();

        //确保在获得星星之后才会刷新
        Invoke("RefreshStarGot", 0.3f);


        // Runs after _isUsingFreeAdPlay is settled, so the cost area starts in the matching state.
        OnCharactorFocusChanged();
        Invoke("FocusToTheLastDifficultIdx", 0.1f);

        _isThisTimeFree = false;

        CheckPurchaseTip();

    }

    public void RefreshStarGot()
    {
        OwnNumber.text = GameGlobalData.StarAmount.ToString();
    }

    public void CheckPurchaseTip()
    {
        int TotalPlayTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1;//次数是=前次数+1
        if (TotalPlayTimes > 0 && TotalPlayTimes % 10 == 0 && ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased())
        {
        }
    }


    public void SetThisTimeFree()
    {
        _isThisTimeFree = true;
    }



    /// <summary>
    /// Shows NoCostPlay for a free character, HasCostPlay for a paid one, or FreePlayArea in its
    /// place while the video offer is on; the cost turns red when it exceeds the balance, e.g. a
    /// cost of 500 with 300 stars.
    /// </summary>
    public void OnCharactorFocusChanged()
    {
        if (CharactorFocus.GetCurrentFocus() == null)
        {
            return;
        }

        UICharactorOption op = CharactorFocus.GetCurrentFocus().GetComponent<UICharactorOption>();
        if (op == null)
        {
            return;
        }

        int costOfCharactor = ArcadeLevelModeCtrl.GetCostOfCharactor(op.Charactor);

        if (costOfCharactor > 0)
        {
            NoCostPlay.SetActive(false);
            HasCostPlay.SetActive(true);
            FreePlayArea.SetActive(false);
            if (_isUsingFreeAdPlay)
            {
                HasCostPlay.SetActive(false);
                FreePlayArea.SetActive(true);
            }



            OwnNumber.text = GameGlobalData.StarAmount.ToString();
            CostNumber.text = costOfCharactor.ToString();
            if (costOfCharactor > GameGlobalData.StarAmount)
            {
                CostNumber.color = Color.red;
            }
            else
            {
                CostNumber.color = Color.white;
            }
        }
        else
        {
            OwnNumber.text = GameGlobalData.StarAmount.ToString();
            NoCostPlay.SetActive(true);
            HasCostPlay.SetActive(false);


            FreePlayArea.SetActive(false);
        }
    }



    /// <summary>
    /// Index saved by Play; 0 when nothing has been saved.
    /// </summary>
    protected int GetLastDifficultyIdx()
    {
        return GameSave.GetInt("LAST_DIFFICULT", 0);
    }

    public void SaveLastDifficultyIdx(int idx)
    {
        GameSave.SetInt("LAST_DIFFICULT", idx);
    }

    protected void FocusToTheLastDifficultIdx()
    {
        int idx = GetLastDifficultyIdx();
        // An index of 0 leaves the focus alone, and the focus moves only when it differs.
        if (idx > 0)
        {
            if (DifficultFocus.CurrIdx != idx)
            {
                DifficultFocus.CurrIdx = idx;
                DifficultFocus.AnimCurrent(true);
            }
        }
    }

    /// <summary>
    /// The checks run in this order: the video offer, the difficulty lock, the star charge, and
    /// only then the saved index and the game start. Under the offer, a paid character uses one
    /// free play, shows the video and returns without starting; the flag clears either way, so the
    /// next Play takes the normal path.
    /// </summary>
    public void Play()
    {
        UIDifficultyOption difOp = DifficultFocus.GetCurrentFocus().GetComponent<UIDifficultyOption>();
        UICharactorOption chaOp = CharactorFocus.GetCurrentFocus().GetComponent<UICharactorOption>();
        if (_isUsingFreeAdPlay)
        {
            int costOfCharactor = ArcadeLevelModeCtrl.GetCostOfCharactor(chaOp.Charactor);
            if (costOfCharactor > 0)
            {
                _isUsingFreeAdPlay = false;
                MonoSingleton<FreeCharactorPlayLimitMgr>.Instance.CostPL();
                MonoSingleton<ADUtil>.Instance.ShowFreeClassVideoAD();
                return;
            }
            else
            {
                _isUsingFreeAdPlay = false;
            }
        }

        UILockArea lockArea = DifficultFocus.GetCurrentFocus().GetComponent<UILockArea>();
        if (lockArea!=null && lockArea.HasUnlocked() == false)
        {
            MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(
            JsonLocalization.GetLanText("lcktip_hard_difficulty"), 2.2f);
            return;
        }


        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<PlayLimitMgr>.Instance.CanPlayByLimit();
        }

        int costOfCharactor2 = ArcadeLevelModeCtrl.GetCostOfCharactor(chaOp.Charactor);
        // Skipped after SetThisTimeFree. With too few stars, e.g. a cost of 300 and 200 stars, it
        // alerts and returns with nothing spent.
        if (costOfCharactor2 > 0 && !_isThisTimeFree)
        {
            if (costOfCharactor2 > GameGlobalData.StarAmount)
            {
                MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(
                JsonLocalization.GetLanText("alert_not_enough_star"), 2.2f);
                return;
            }
            GameGlobalData.CostStars(costOfCharactor2);
        }
        // Cleared once the charge step passes, so the waiver covers a single start.
        _isThisTimeFree = false;

        // Saved before starting, so FocusToTheLastDifficultIdx restores it on the next opening.
        SaveLastDifficultyIdx(DifficultFocus.CurrIdx);

        MonoSingleton<GamePlayCtrl>.Instance.ArcadeDifficulty = difOp.Difficulty;
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeCharactor = chaOp.Charactor;

        MonoSingleton<GamePlayCtrl>.Instance.ArcadeShouldGoTutorial = false;
        MonoSingleton<GamePlayCtrl>.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
    }

    /// <summary>
    /// Compares the shown text with the balance and rebuilds only when they differ.
    /// </summary>
    private void RefreshStarNumberWhenChanged()
    {
        if (OwnNumber.text != GameGlobalData.StarAmount.ToString())
        {
            OnCharactorFocusChanged();
        }
    }

    public void RefreshADTGift()
    {
        // The poll does nothing while the screen is inactive in the hierarchy.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }

        if (ADUtil.IsUsingAD())
        {
            if (MonoSingleton<ADUtil>.Instance.IsGiftReady())
            {
                ADGiftButton.SetActive(true);
            }
            else
            {
                ADGiftButton.SetActive(false);
                // While no gift is ready, each poll also resyncs the shown star count.
                RefreshStarNumberWhenChanged();
            }
        }
    }

    public void RefreshPowerArea()
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }

        PlayLimitMgr.PLInfo info = MonoSingleton<PlayLimitMgr>.Instance.GetPLInfo();
        // Shown as left over max, e.g. 3/5.
        TxtPowerNum.text = info.LeftPL + "/" + info.MaxPL;
        TxtPowerRegenTimer.text = info.NextRegenDisp;
    }

    public void RefreshFreeCharactorArea()
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }


        // Removing ads, or reaching 50 plays, turns the free offer off, with the cost area rebuilt,
        // and hides its timer.
        if (ADUtil.IsNoAdsPurchased())
        {
            if (_isUsingFreeAdPlay)
            {
                _isUsingFreeAdPlay = false;
                OnCharactorFocusChanged();
            }
            TxtFreeCharactorPowerRegenTimer.gameObject.SetActive(false);

            return;
        }

        // Same 50-play limit as in OnEnable, applied to the stored count minus one.
        if (GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1 >= 50)
        {
            if (_isUsingFreeAdPlay)
            {
                _isUsingFreeAdPlay = false;
                OnCharactorFocusChanged();
            }
            TxtFreeCharactorPowerRegenTimer.gameObject.SetActive(false);

            return;
        }

        FreeCharactorPlayLimitMgr.PLInfo info = MonoSingleton<FreeCharactorPlayLimitMgr>.Instance.GetPLInfo();



        if (
            MonoSingleton<ADUtil>.Instance.IsAwardVideoReady() &&
            info.LeftPL > 0
            )
        {
            // Rebuilds the cost area only on a switch of the offer, not on every 0.3 s poll.
            if (!_isUsingFreeAdPlay)
            {
                _isUsingFreeAdPlay = true;
                OnCharactorFocusChanged();
            }
            TxtFreeCharactorPowerRegenTimer.gameObject.SetActive(false);
        }
        else
        {
            if (_isUsingFreeAdPlay)
            {
                _isUsingFreeAdPlay = false;
                OnCharactorFocusChanged();
            }
            // While the offer is unavailable, the timer shows the localized label followed by
            // NextRegenDisp.
            TxtFreeCharactorPowerRegenTimer.gameObject.SetActive(true);

            TxtFreeCharactorPowerRegenTimer.text =
            JsonLocalization.GetLanText("iap_free_play") + info.NextRegenDisp;
        }
    }
}
