/*
 * Button that opens the external achievements view through ExternalAchievementManager.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.Framework;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonShowAch : MonoBehaviour {
	
		void OnClick () {
			ExternalAchievementManager.Instance.ShowAchievements();
		}
	}
}
