// Stand-in for AdMob's banner (GoogleMobileAds.Api.BannerView and AdSize): records whether the banner is shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        /// <summary>
        /// The banner most recently shown or hidden, so tests can see the banner state.
        /// </summary>
        public static BannerView Last;

        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        static BannerView()
        {
            Engine.Resetting += () => { Last = null; };
        }

        /// <summary>
        /// AdPosition is declared in src/GoogleMobileAds, which the stubs cannot see, so the
        /// position is taken as any enum value.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, System.Enum position)
        {
        }

        public void LoadAd(AdRequest request) { IsLoaded = true; }
        public void Show() { IsShown = true; Last = this; }
        public void Hide() { IsShown = false; Last = this; }
    }
}
