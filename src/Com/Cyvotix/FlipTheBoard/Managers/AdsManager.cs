/*
 * Shows an interstitial at a named placement through Chartboost or PlayHaven. Both screen methods
 * pass their placement name to ShowAds. ShowAds checks two PlayerPrefsStorage gates before
 * anything is shown. Init must run before a PlayHaven request, since it creates the requester
 * component that ShowAds uses.
 */
using ChartboostSDK;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.Framework;
using PlayHaven;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    /// <summary>
    /// Shows interstitials: the first request ever only marks ads as valid, after that every fifth
    /// request shows one through the given provider.
    /// </summary>
    public class AdsManager : MonoSingleton<AdsManager>
    {
        public enum AdProviders { Chartboost, Playhaven }

        private PlayHavenContentRequester _playHavenRequester;

        public override void Init()
        {
            // The requester is added to this singleton's own game object and reused for every
            // PlayHaven request.
            _playHavenRequester = gameObject.AddComponent<PlayHavenContentRequester>();
        }

        public void ShowAdsOnWinScreen(AdProviders provider)
        {
            ShowAds(provider, "win_screen");
        }

        public void ShowAdsOnLevelPickerScreen(AdProviders provider)
        {
            ShowAds(provider, "level_picker");
        }

        private void ShowAds(AdProviders provider, string placement)
        {
            if (!PlayerPrefsStorage.IsMarkedValidToShowAds())
            {
                PlayerPrefsStorage.MarkShowingAdsAsValid();
                return;
            }
            // If the counter check fails, nothing is shown on this call.
            if (!PlayerPrefsStorage.IsCounterValidToShowAds())
            {
                return;
            }
            if (provider == AdProviders.Chartboost)
            {
                Chartboost.ShowInterstitial(placement);
            }
            else
            {
                // The placement is set on the shared requester just before each request, so the
                // request carries the current screen's name.
                _playHavenRequester.placement = placement;
                _playHavenRequester.Request();
            }
        }
    }
}
