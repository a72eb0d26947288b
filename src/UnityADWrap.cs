/*
 * Puts the Unity Ads static API behind IAdsSdkWrap. InitAD must run first, with GameId and
 * TestMode. Each show method first checks that its placement is ready, or for the banner that Ads
 * is initialized. When that check fails, it returns false and shows nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's wrapper of the Unity Ads network.
/// </summary>
public class UnityADWrap : MonoBehaviour, IAdsSdkWrap
{
    public string GameId;
    public bool TestMode;

    private const string RewardedVideoPlacement = "rewardedVideo";
    private const string VideoPlacement = "video";
    private const string BannerPlacement = "banner";

    public void InitAD()
    {
        Advertisement.Initialize(GameId, TestMode);
    }

    public bool IsRewardVideoReady()
    {
        return Advertisement.IsReady(RewardedVideoPlacement);
    }

    public bool ShowRewardVideoAd(ADUtil.AdsDispResultRun adrr)
    {
        if (!Advertisement.IsReady(RewardedVideoPlacement))
        {
            return false;
        }

        ShowOptions options = new ShowOptions();
        // Only Finished calls OnFinish, while Skipped and Failed both go to OnError. A null
        // handler is just skipped.
        options.resultCallback = (ShowResult result) =>
        {
            if (result == ShowResult.Finished)
            {
                if (adrr.OnFinish != null)
                {
                    adrr.OnFinish();
                }
            }
            else if (adrr.OnError != null)
            {
                adrr.OnError();
            }
        };
        Advertisement.Show(RewardedVideoPlacement, options);

        // OnStart runs once Show has been called. The result callback may come later, when the ad
        // ends.
        if (adrr.OnStart != null)
        {
            adrr.OnStart();
        }
        return true;
    }

    public bool ShowVideoAd()
    {
        if (!Advertisement.IsReady(VideoPlacement))
        {
            return false;
        }

        Advertisement.Show(VideoPlacement, new ShowOptions());
        return true;
    }

    public bool ShowBannerAd()
    {
        if (!Advertisement.isInitialized)
        {
            return false;
        }

        // The banner is pinned to the bottom centre before each show.
        Advertisement.Banner.SetPosition(BannerPosition.BOTTOM_CENTER);
        Advertisement.Banner.Show(BannerPlacement);
        return true;
    }

    public void HideBannerAd()
    {
        Advertisement.Banner.Hide();
    }
}
