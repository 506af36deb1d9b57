/*
 * Button that switches the UI to the About screen through UIManager.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToAbout : MonoBehaviour {
		
		void OnClick () {
			UIManager.Instance.ShowAbout();
		}
	}
}
