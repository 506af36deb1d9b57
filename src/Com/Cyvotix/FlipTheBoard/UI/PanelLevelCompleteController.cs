/*
 * Each time the level-complete panel is enabled, hides the Next button if GameManager reports the
 * current level as the last one, and shows it otherwise.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.Framework;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class PanelLevelCompleteController : MonoBehaviour {
	
		public GameObject buttonNext;
		
		void OnEnable () {
			SetNextButtonVisibility();
		}
	
		private void SetNextButtonVisibility () {
			bool isCurrentLevelLast = GameManager.Instance.IsCurrentLevelLast;
			if (isCurrentLevelLast) {
				buttonNext.Disable();
				Debug.Log("NEXT disable");
			} else {
				Debug.Log("NEXT enable");
				buttonNext.Enable();
			}
		}
	}
}
