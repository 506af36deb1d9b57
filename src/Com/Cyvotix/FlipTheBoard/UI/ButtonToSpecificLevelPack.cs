/*
 * Entry for one level pack in the pack list. A click opens the grid for levelPackName and logs it;
 * the DisplayAs methods switch between the locked and unlocked looks.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToSpecificLevelPack : MonoBehaviour {
		
		public string levelPackName;
		
		public GameObject levelPackIconEnabled;
		public GameObject levelPackIconDisabled;
		public UILabel levelPackAdditionalInfo;

		void OnClick () {
			UIManager.Instance.ShowLevelPackGrid(levelPackName);
			FlurryAnalyticsLogger.LogLevelPackEntered(levelPackName);
		}

		public void DisplayAsUnlocked () {
			collider.enabled = true;
			levelPackIconEnabled.gameObject.Enable();
			levelPackIconDisabled.gameObject.Disable();
		}
		
		public void DisplayAsLocked () {
			// With the collider off, NGUI delivers no clicks, so OnClick cannot fire for a locked
			// pack.
			collider.enabled = false;
			levelPackIconEnabled.gameObject.Disable();
			levelPackIconDisabled.gameObject.Enable();
		}
	}
}
