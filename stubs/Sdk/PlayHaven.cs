// Stand-in for the PlayHaven SDK's content requester: prints and keeps each interstitial asked for.
using System.Collections.Generic;
using UnityEngine;

namespace PlayHaven
{
    public class PlayHavenContentRequester : MonoBehaviour
    {
        public static readonly List<string> requests = new List<string>();
        public string placement;

        public void Request()
        {
            Debug.Log("PlayHaven: interstitial requested at " + placement);
            requests.Add(placement);
        }
    }
}
