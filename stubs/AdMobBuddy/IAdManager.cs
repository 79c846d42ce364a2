// Stand-in for the AdMobBuddy library's ad service interface.
namespace AdMobBuddy
{
    public interface IAdManager
    {
        void DisplayInterstitialAd();
        void DisplayRewardedVideoAd();
    }
}
