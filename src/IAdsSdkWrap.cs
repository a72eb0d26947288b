/// <summary>
/// One ad network as ADUtil sees it.
/// </summary>
public interface IAdsSdkWrap
{
    void InitAD();

    bool IsRewardVideoReady();

    /// <summary>
    /// True only if the video started. adrr.OnStart runs when it begins, adrr.OnFinish only when it
    /// was watched to the end, adrr.OnError (if set) when it was skipped or failed.
    /// </summary>
    bool ShowRewardVideoAd(ADUtil.AdsDispResultRun adrr);

    bool ShowVideoAd();

    bool ShowBannerAd();

    void HideBannerAd();
}
