// Stand-in for the ad plug-in, with no ad service behind it: it prints what the game asks of it and
// counts the interstitials shown.
using System;

namespace UnityEngine
{
    public class AdmobAd
    {
        static readonly AdmobAd instance = new AdmobAd();
        public static int shown;

        public static AdmobAd Instance() => instance;

        public void LoadInterstitialAd(bool value) => Console.WriteLine("interstitial loaded");

        public void ShowInterstitialAd()
        {
            shown++;
            Console.WriteLine("interstitial shown");
        }
    }
}
