using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// AdMob banner at the bottom of the screen; the banner is created and loaded on its first show.
/// </summary>
public class AdmobAd : MonoBehaviour
{
    private static bool debug = AdManager.debug;
    private static string gameName = AdManager.gameName;

    const string adUnitId_banner = "YOUR_ADMOB_BANNER_ID";

    private BannerView bannerView;

    public void ShowBanner()
    {
        if (debug) { Debug.Log(gameName + "AdMngr: ShowBanner"); }

        if (bannerView == null)
        {
            bannerView = new BannerView(adUnitId_banner, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
        bannerView.Show();
    }

    public void HideBanner()
    {
        if (debug) { Debug.Log(gameName + "AdMngr: HideBanner"); }

        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
}
