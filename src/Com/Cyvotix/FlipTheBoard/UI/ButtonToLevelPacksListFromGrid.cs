/*
 * Button that goes from a pack's level grid back to the level pack list.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonToLevelPacksListFromGrid : MonoBehaviour, IButtonOnClick {
		
		public void OnClick () {
			UIManager.Instance.ShowLevelPacksListFromGrid();
		}
	}
}
