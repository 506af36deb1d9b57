/*
 * Reload button that ends the tutorial on the assigned tutorialManager before UIManager restarts
 * the current level.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Tutorial;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonReloadCurrentLevel : MonoBehaviour, IButtonOnClick {

		public TutorialManager tutorialManager;

		public void OnClick () {
			tutorialManager.FinishTutorial();
			UIManager.Instance.ReloadCurrentlevel();
		}
	}
}
