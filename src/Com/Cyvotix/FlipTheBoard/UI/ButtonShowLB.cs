/*
 * Button that opens the external leaderboards view through ExternalAchievementManager.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonShowLB : MonoBehaviour {
		
		void OnClick () {
			ExternalAchievementManager.Instance.ShowLeaderBoards();
		}
	}
}
