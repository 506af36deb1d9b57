/*
 * On start in Google Play builds, shows the rate-us dialog once the stored counter allows it,
 * unless the player has already rated.
 */
using UnityEngine;

using Com.Cyvotix.Framework;
using Com.Cyvotix.Managers;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public class AndroidAppRater : MonoBehaviour
    {
        private void Start()
        {
			if (BuildManager.Instance.IsGooglePlay)
			{
				TryShowRateAndroid();					
			}
        }

        private void TryShowRateAndroid()
        {
            if (PlayerPrefsStorage.AlreadyRatedAndroid())
            {
                Debug.Log("Android already rated");
                return;
            } 
            else if (PlayerPrefsStorage.IsCounterValidToShowRateDialog())
            {
                DialogManager.Instance.ShowRateUsDialog();
                FlurryAnalyticsLogger.LogShowedRateAndroid();
            }
        }
    }
}
