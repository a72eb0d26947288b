/*
 * Drives the options screen. It shows the app version, switches the localization language, toggles
 * the language, control-help and resolution sub-views, shows screen metrics, and can delete all
 * saves. While the panel is enabled, a banner ad is shown if ads are in use and hidden again on
 * disable. Opening the control-help or resolution views turns PCHotKeyDealer's hot keys off, and
 * closing them turns the keys back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelConfig : UIPanel
{
    public GameObject BaseThings;
    public GameObject LanguagePanel;
    public Text VersionTxt;
    public Text ScreenInfo;
    public GameObject QQInfo;
    public UIHotKeyDealer PCHotKeyDealer;
    public GameObject PCControlDisp;
    public GameObject ResolutionOptionsGO;
    protected void Start()
    {
        VersionTxt.text = Application.version;
        // Deactivating and then reactivating QQInfo reruns OnEnable on its components; OnEnable
        // repeats the same toggle.
        QQInfo.SetActive(false);
        QQInfo.SetActive(true);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.ShowBannerAD();
        }
        QQInfo.SetActive(false);
        QQInfo.SetActive(true);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (ADUtil.IsUsingAD())
        {
            MonoSingleton<ADUtil>.Instance.HideBannerAD();
        }
    }
    public void LanguageChanged(int idx)
    {
        // Index 0 selects English and 1 selects Chinese; any other index leaves the language
        // unchanged.
        if (idx == 0)
        {
            JsonLocalization.SetUseLan("English");
        }
        else if (idx == 1)
        {
            JsonLocalization.SetUseLan("Chinese");
        }
    }
    public void OpenLanguageSelect()
    {
        // BaseThings and LanguagePanel are swapped so only one shows at a time; SetLanguage swaps
        // them back.
        BaseThings.SetActive(false);
        LanguagePanel.SetActive(true);
    }
    public void SetLanguage(string lanKey)
    {
        JsonLocalization.SetUseLan(lanKey);
        LanguagePanel.SetActive(false);
        BaseThings.SetActive(true);
    }
    public void OpenCredit()
    {
        MonoSingleton<UICanvas>.Instance.PanelCredit.OpenInOptions();
    }
    public void DispScreenInfo()
    {
        // Pixel sizes divided by dots per inch give physical inches, and the diagonal follows from
        // Pythagoras. Example: 1920x1080 at 96 DPI gives 20 by 11.25 inches and a diagonal of
        // about 22.95.
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float screenPPI = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));
        ScreenInfo.gameObject.SetActive(true);
        ScreenInfo.text = Screen.width + "x" + Screen.height + ", DPI " + Screen.dpi +", "+ screenPPI +" Inch";
    }
    public void OpenPCControlDisp()
    {
        PCControlDisp.SetActive(true);
        // Hot keys stay off until ClosePCControlDisp turns them back on.
        PCHotKeyDealer.IsHotKeyUsable = false;
    }
    public void ClosePCControlDisp()
    {
        PCControlDisp.SetActive(false);
        PCHotKeyDealer.IsHotKeyUsable = true;
        Debug.Log("ClosePCControlDisp");
    }
    public void CleanAllGameSave()
    {
        // Deletes every save through GameSave; this method asks for no confirmation.
        GameSave.DeleteAll();
    }
    public void OpenResolutionOptions()
    {
        ResolutionOptionsGO.SetActive(true);
        // Hot keys stay off until CloseResolutionOptions runs.
        PCHotKeyDealer.IsHotKeyUsable = false;
    }
    public void CloseResolutionOptions()
    {
        ResolutionOptionsGO.SetActive(false);
        PCHotKeyDealer.IsHotKeyUsable = true;
    }
}
