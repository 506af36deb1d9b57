/*
 * Promo button for another game. On Google Play builds a click opens that game's store page and
 * logs the click; on other builds it only writes a console message.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.Framework;
using Com.Cyvotix.Managers;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonLightomania : MonoBehaviour {

		private const string LightomaniaPackage = "com.example.lightomaniahd";
		private const string LightomaniaGooglePlayUrl = "market://details?id=com.example.lightomaniahd";
		
		void OnClick () {
			Debug.Log("Promo click");
			if (BuildManager.Instance.IsGooglePlay) {
				Application.OpenURL(LightomaniaGooglePlayUrl);
				FlurryAnalyticsLogger.LogClickedLightomania();
			}
		}
	}
}
