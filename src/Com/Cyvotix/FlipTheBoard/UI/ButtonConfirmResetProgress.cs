/*
 * Confirm button that wipes all stored level progress through a fresh ProgressStorageManager, then
 * removes the parent panel.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonConfirmResetProgress : MonoBehaviour {
		void OnClick () {
			new ProgressStorageManager().ResetOverallProgress();
			Destroy(transform.parent.gameObject); // destroy confirmation panel.
		}
	}
}
