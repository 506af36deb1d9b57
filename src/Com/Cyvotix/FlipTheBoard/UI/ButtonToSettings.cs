/*
 * Button that opens the settings screen and then logs the visit to analytics.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToSettings : MonoBehaviour {

		void OnClick () {
			UIManager.Instance.ShowSettings();
			FlurryAnalyticsLogger.LogSettingsEntered();
		}
	}
}
