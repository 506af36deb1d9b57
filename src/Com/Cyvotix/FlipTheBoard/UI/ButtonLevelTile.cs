/*
 * Level tile button that asks GameManager to load the level index set in levelToLoad.
 */
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Sound;

namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ButtonLevelTile : MonoBehaviour {
	
		public int levelToLoad;
		
		
		void OnClick () {
			GameManager.Instance.LoadLevel(levelToLoad);
		}
	}
}
