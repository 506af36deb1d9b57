// Stand-in for the Chartboost SDK: prints and keeps each interstitial asked for.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static readonly List<string> interstitials = new List<string>();

        public static void ShowInterstitial(string location)
        {
            Debug.Log("Chartboost: interstitial requested at " + location);
            interstitials.Add(location);
        }
    }
}
