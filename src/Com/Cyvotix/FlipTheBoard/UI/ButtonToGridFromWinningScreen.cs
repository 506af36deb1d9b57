/*
 * Button on the level-complete screen that returns to the current pack's grid and requests a
 * Chartboost ad; unlike the in-game back button, it leaves the tutorial untouched.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToGridFromWinningScreen : MonoBehaviour {

		void OnClick () {
			UIManager.Instance.BackToCurrentLevelPackWhileInGame();
			AdsManager.Instance.ShowAdsOnLevelPickerScreen(AdsManager.AdProviders.Chartboost);
		}
	}
}
