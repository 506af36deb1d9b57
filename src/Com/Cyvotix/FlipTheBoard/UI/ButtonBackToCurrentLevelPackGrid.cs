/*
 * Click handler that ends any running tutorial, returns from a level to the current pack's level
 * grid, and requests a Chartboost ad for that screen.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Tutorial;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonBackToCurrentLevelPackGrid : MonoBehaviour, IButtonOnClick {

		public void OnClick () {
			TutorialManager.Instance.FinishTutorial();
			UIManager.Instance.BackToCurrentLevelPackWhileInGame();
			AdsManager.Instance.ShowAdsOnLevelPickerScreen(AdsManager.AdProviders.Chartboost);
		}
	}
}
