// Stand-in for AdMobBuddy.Android's AdMobAdapter: the AdMob ad service, which shows no ad here.
#region

using System;
using Android.App;

#endregion

namespace AdMobBuddy.Android
{
    public class AdMobAdapter : IAdManager
    {
        public AdMobAdapter(Activity activity, string appId, string interstitialHomeId, string interstitialPlayAgainId, string videoId)
        {
        }

        public void DisplayInterstitialAd()
        {
            Console.WriteLine("AdMob: no interstitial ad shown.");
        }

        public void DisplayRewardedVideoAd()
        {
            Console.WriteLine("AdMob: no rewarded video ad shown.");
        }
    }
}
