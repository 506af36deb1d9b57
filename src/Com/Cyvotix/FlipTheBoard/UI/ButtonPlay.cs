/*
 * Play button: a first-time player goes straight to the first level and is then marked as having
 * played. Any other player sees the level pack list.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonPlay : MonoBehaviour {
	
		void OnClick () {
			if (PlayerPrefsStorage.IsUserPlayingFirstTime()) {
				Debug.Log("Playing First Time");
				GameManager.Instance.LoadLevel(GameManager.FirstLevelIndex);
				PlayerPrefsStorage.MarkAlreadyPlayedGame();
			} else {
				Debug.Log("Already played");
				UIManager.Instance.ShowLevelPacksList();
			}
		}
	}
}
