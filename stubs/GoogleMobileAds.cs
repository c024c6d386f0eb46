// A stand-in for the Google Mobile Ads plug-in, not the real thing: no network, a load succeeds at
// once, and Show only counts the ad as shown.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        public static int shown;
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() => loaded;

        // The next show needs a new load.
        public void Show()
        {
            shown++;
            loaded = false;
        }
    }
}
