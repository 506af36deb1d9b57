/*
 * Button that logs the press to analytics before asking GameManager to load the next level.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Integration;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonLoadNextLevel : MonoBehaviour {

		void OnClick () {
			FlurryAnalyticsLogger.NextLevelButtonPressed();
			GameManager.Instance.LoadNextLevel();
		}
	}
}
