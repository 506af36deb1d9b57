/*
 * Button that only opens the reset-progress confirmation dialog; nothing is reset here.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Sound;
using Com.Cyvotix.Framework;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonResetProgress : MonoBehaviour {
	
		void OnClick () {
			DialogManager.Instance.ShowResetProgressConfirmation();
		}
	}
}
