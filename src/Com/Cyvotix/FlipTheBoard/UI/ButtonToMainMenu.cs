/*
 * Button that returns the UI to the main menu through UIManager.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToMainMenu : MonoBehaviour, IButtonOnClick {
		
		public void OnClick () {
			UIManager.Instance.ShowMainMenu();
		}
	}
}
