/*
 * Animates the level-complete rewards. DisplayAchievement first clears items left by an earlier
 * call, then a coroutine shows a random praise and adds one animated item per earned achievement,
 * spaced animationSpeed seconds apart. The item at index SuperAchIndex is the super badge instead
 * of a star.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.Framework;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class ShowLevelCompleteController : MonoBehaviour {
		/// <summary>
		/// Slot of the super badge; items 0 to 2 are stars.
		/// </summary>
		private const int SuperAchIndex = 3;

		public List<GameObject> achievementItemParents;
		public GameObject achievementStar;
		public GameObject achievementSuper;
		public PraiseLabelController praiseLabel;
		public float animationSpeed = 0.3f;
		
		public void DisplayAchievement (AchievementUtils.LevelCompletionStatus status) {
			DestroyPreviousItems ();
			DisplayCompletionStatus (status);
		}
	
		private void DestroyPreviousItems () {
			// Any child carrying an Animation component is destroyed, including star and badge
			// clones from a previous display.
			Animation[] anims = gameObject.transform.GetComponentsInChildren<Animation>();
			foreach(Animation anim in anims) {
				Destroy(anim.gameObject);
			}
		}

		private void DisplayCompletionStatus (AchievementUtils.LevelCompletionStatus status) {
			StartCoroutine (AnimateAchievements(status));
		}


		private IEnumerator AnimateAchievements (AchievementUtils.LevelCompletionStatus status) {
			ShowPraiseText (status);
			
			// achievementItemParents needs at least this many entries; a count of 4 uses parents 0
			// to 3 and puts the super badge under parent 3.
			int achievementsCount = AchievementUtils.GetAchievementItemCount(status);
			for (int i=0; i<achievementsCount; i++) {
				// The wait comes before each item, so the first star appears animationSpeed
				// seconds after the praise.
				yield return new WaitForSeconds (animationSpeed);
				GameObject achievement = (i == SuperAchIndex) ? achievementSuper : achievementStar;
				GameObject item = NGUITools.AddChild (achievementItemParents[i], achievement);
				item.GetComponent<Animation>().Play();
			}
		}
		
		private void ShowPraiseText (AchievementUtils.LevelCompletionStatus status) {
			string phrase = PhrasesStorage.Instance.GetPraiseText(status);
			praiseLabel.label.text = phrase;
			praiseLabel.animation.Play();
			Debug.Log(phrase);
		}
	}
}
