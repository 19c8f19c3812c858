// Stand-in for Prime31's Android plug-ins (AdMob, Google in-app billing, Play Games); no ad, store or
// sign-in service is reached. An ad request makes that ad ready and showing uses it up; the store answers
// unpaid unless a test itself sets GoogleIAB.pays; the device is signed in and a snapshot is kept in memory.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class AdMobAndroid
    {
        private static bool banner, interstitial, rewardBasedAd;
        public static Action rewardBasedAdWatchedEvent; // one handler: set, not added

        public static void createBanner(string adUnitId)
        {
            if (!banner)
            {
                Console.WriteLine("banner shown");
            }
            banner = true;
        }

        public static void destroyBanner()
        {
            if (banner)
            {
                Console.WriteLine("banner removed");
            }
            banner = false;
        }

        public static void requestInterstitial(string adUnitId)
        {
            interstitial = true;
        }

        public static bool isInterstitialAdReady()
        {
            return interstitial;
        }

        public static void displayInterstitial()
        {
            interstitial = false;
            Console.WriteLine("full-screen ad shown");
        }

        public static void requestRewardBasedAd(string adUnitId)
        {
            rewardBasedAd = true;
        }

        public static bool isRewardBasedAdReady()
        {
            return rewardBasedAd;
        }

        public static void showRewardBasedAd()
        {
            rewardBasedAd = false;
            Console.WriteLine("reward video watched");
            rewardBasedAdWatchedEvent();
        }
    }

    public static class GoogleIAB
    {
        public static bool pays; // only a test sets it
        public static Action<string> purchaseSucceededEvent; // one handler: set, not added
        private static string[] inventory = new string[0];

        public static void init(string publicKey)
        {
            inventory = new string[0];
        }

        public static void queryInventory(string[] skus)
        {
            inventory = skus;
        }

        public static void purchaseProduct(string sku, string developerPayload, string unused)
        {
            if (pays && Array.IndexOf(inventory, sku) >= 0)
            {
                purchaseSucceededEvent(sku);
            }
            else
            {
                Console.WriteLine(sku + " was not paid");
            }
        }
    }

    public static class PlayGameServices
    {
        public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

        public static bool isSignedIn()
        {
            return true;
        }

        public static void saveSnapshot(string name, byte[] data)
        {
            snapshots[name] = data;
        }
    }
}
