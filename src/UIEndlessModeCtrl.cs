/*
 * Runs the endless mode start screen: it shows the best rank score and the star balance, and
 * updates the cost area when the character focus changes. Play charges the character's star cost,
 * hands the submode, illumination and character to EndlessLevelModeCtrl and starts the game. With
 * ads in use, a poll once a second shows the gift button and resyncs the star count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEndlessModeCtrl : MonoBehaviour
{
    public Text TxtBestScore;

    public UIScrollFocus SubmodeFocus;
    public UIScrollFocus IlluminationFocus;
    public UIScrollFocus CharactorFocus;

    public EndlessQuickStartCtrl QuickStartCtrl;

    public Text OwnStarNumber;
    public Text CostStarNumber;
    public GameObject NoCostInPlay;
    public GameObject CostInPlay;

    public GameObject ADGiftButton;

    public void Awake()
    {
        // Paired with the removal in OnDestroy.
        CharactorFocus.OnFocusChanged += OnCharactorFocusChanged;

        ADGiftButton.SetActive(false);
    }

    public void OnDestroy()
    {
        CharactorFocus.OnFocusChanged -= OnCharactorFocusChanged;
    }

    protected void OnEnable()
    {
        // Drops the poll of an earlier opening, so only one runs.
        CancelInvoke();
        if (ADUtil.IsUsingAD())
        {
            InvokeRepeating("RefreshADTGift", 0, 1);
        }

        TxtBestScore.text = "" + EndlessLevelModeCtrl.GetMaxRankScore();

        RefreshStarNumberWhenChanged();


        // Runs even if the call above already rebuilt the area, so the cost always matches the
        // current focus.
        OnCharactorFocusChanged();

        CheckPurchaseTip();
    }

    public void CheckPurchaseTip()
    {
        int TotalPlayTimes = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes) - 1;//次数是=前次数+1
        if (TotalPlayTimes > 0 && TotalPlayTimes % 10 == 0 && ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased())
        {
        }
    }


    /// <summary>
    /// Returns early when there is no focus or no UICharactorOption. Otherwise it shows the balance
    /// and either CostInPlay, red when the cost tops the balance, or NoCostInPlay. Callers that
    /// spend stars can call it to resync.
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


        OwnStarNumber.text = GameGlobalData.StarAmount.ToString();

        if (costOfCharactor > 0)
        {
            CostStarNumber.text = costOfCharactor.ToString();
            if (costOfCharactor > GameGlobalData.StarAmount)
            {
                CostStarNumber.color = Color.red;
            }
            else
            {
                CostStarNumber.color = Color.white;
            }
            CostInPlay.SetActive(true);
            NoCostInPlay.SetActive(false);

        }
        else
        {
            CostInPlay.SetActive(false);
            NoCostInPlay.SetActive(true);
        }
    }

    /// <summary>
    /// A paid character needs enough stars: a cost of 300 with 500 stars leaves 200, and less than
    /// 300 brings an alert and no start. The submode passed here is always Arcade.
    /// </summary>
    public void Play()
    {
        UIIlluminationOption illumOp = IlluminationFocus.GetCurrentFocus().GetComponent<UIIlluminationOption>();

        UICharactorOption chaOp = CharactorFocus.GetCurrentFocus().GetComponent<UICharactorOption>();

        int costOfCharactor = ArcadeLevelModeCtrl.GetCostOfCharactor(chaOp.Charactor);
        if (costOfCharactor > 0)
        {
            if (costOfCharactor > GameGlobalData.StarAmount)
            {
                MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(
                JsonLocalization.GetLanText("alert_not_enough_star"), 2.2f);
                return;
            }
            GameGlobalData.CostStars(costOfCharactor);
        }

        EndlessLevelModeCtrl.SetNextToGoOptions(EndlessLevelModeCtrl.ESubMode.Arcade,
            illumOp.Illumination,
            chaOp.Charactor);


        MonoSingleton<GamePlayCtrl>.Instance.StartGame(GameDef.EGamePlayMode.Endless);
    }

    private void RefreshStarNumberWhenChanged()
    {
        // The text comparison keeps repeated polls from rebuilding an unchanged area.
        if (OwnStarNumber.text != GameGlobalData.StarAmount.ToString())
        {
            OnCharactorFocusChanged();
        }
    }

    public void RefreshADTGift()
    {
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
                RefreshStarNumberWhenChanged();
            }
        }
    }

    /// <summary>
    /// Passes this object's UIHotKeyDealer to the leaderboard panel.
    /// </summary>
    public void OpenLeaderboard()
    {
        MonoSingleton<UICanvas>.Instance.PanelRankLeaderboard.Open(GetComponent<UIHotKeyDealer>());
    }
}
