/*
 * Confirm button of the rate dialog: opens the Google Play page, records that the game was rated,
 * logs this, then destroys its parent dialog.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Sound;
using Com.Cyvotix.Framework;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonConfirmRate : MonoBehaviour {

		void OnClick () {
			Application.OpenURL(AndroidConfigs.GooglePlayUrl);
			PlayerPrefsStorage.MarkAndroidAsRated();
			FlurryAnalyticsLogger.LogUserRatedGameAndroid();
			Destroy (transform.parent.gameObject);
		}
	}
}
