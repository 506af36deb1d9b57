/*
 * Draws one level tile in a grid from a LevelCompletionStatus. Locked tiles show a lock and a grey
 * number and take no clicks; unlocked tiles show a blue number and a mix of grey and gold stars,
 * plus the super badge for Perfect. The code only calls SetActive(true), so the result relies on
 * the tile's sprites starting out inactive.
 */
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Model;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class DisplayAchievementController : MonoBehaviour {

		/// <summary>
		/// Number written into the grey or blue label; set it before calling DisplayAchievement.
		/// </summary>
		public int LevelNumberDisplayed {get; set;}
		public UISprite locked;
		
		public UISprite greyStar1;
		public UISprite greyStar2;
		public UISprite greyStar3;

		public UISprite goldStar1;
		public UISprite goldStar2;
		public UISprite goldStar3;

		public UISprite superAchievement;

		public UILabel greyLabel;
		public UILabel blueLabel;

		
		public void DisplayAchievement (AchievementUtils.LevelCompletionStatus status) {
			if (status == AchievementUtils.LevelCompletionStatus.Locked) {
				DisplayLockedLevel();
			} else {
				DisplayUnlockedLevel(status);
			}
		}
		
		private void DisplayLockedLevel () {
			// With the collider off, the tile receives no clicks.
			collider.enabled = false;
			locked.gameObject.SetActive(true);	
			greyLabel.gameObject.SetActive(true);
			greyLabel.text = "" + LevelNumberDisplayed;
		}
		
		
		private void DisplayUnlockedLevel (AchievementUtils.LevelCompletionStatus status) {
			blueLabel.gameObject.SetActive(true);
			// Grey stars are reset to full alpha before the switch; only the Unlocked case sets
			// them back to 0.
			MakeGreyStarsVisible();
			blueLabel.text = "" + LevelNumberDisplayed;
			
			switch (status) {
			// Unlocked but not yet played: the grey stars are activated but given alpha 0, so only
			// the number shows.
			case AchievementUtils.LevelCompletionStatus.Unlocked:
				DisplayAllGreyStars();
				MakeGreyStarsTransparent();
				break;
			// NoStars shows three fully visible grey stars.
			case AchievementUtils.LevelCompletionStatus.NoStars:
				DisplayAllGreyStars();
				break;
				
			case AchievementUtils.LevelCompletionStatus.OneStar:
				DisplayOneStar();
				break;
			
			case AchievementUtils.LevelCompletionStatus.TwoStars:
				DisplayTwoStars();
				break;
				
			case AchievementUtils.LevelCompletionStatus.AllStars:
				DisplayAllGoldStars();
				break;
				
			// Perfect shows the same three gold stars as AllStars, plus the super badge.
			case AchievementUtils.LevelCompletionStatus.Perfect:
				DisplayAllGoldStars();
				DisplaySuperAchievement();
				break;	
			}
		}
		
		private void DisplayAllGreyStars () {
			greyStar1.gameObject.SetActive(true);
			greyStar2.gameObject.SetActive(true);
			greyStar3.gameObject.SetActive(true);
		}

		private void MakeGreyStarsTransparent () {
			greyStar1.alpha = 0f;
			greyStar2.alpha = 0f;
			greyStar3.alpha = 0f;
		}
			
		private void MakeGreyStarsVisible () {
			greyStar1.alpha = 1f;
			greyStar2.alpha = 1f;
			greyStar3.alpha = 1f;
		}
		
		private void DisplayAllGoldStars () {
			goldStar1.gameObject.SetActive(true);
			goldStar2.gameObject.SetActive(true);
			goldStar3.gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Star slots fill left to right, gold in earned slots and grey in the rest. For example,
		/// TwoStars activates gold 1, gold 2 and grey 3.
		/// </summary>
		private void DisplayOneStar () {
			goldStar1.gameObject.SetActive(true);
			greyStar2.gameObject.SetActive(true);
			greyStar3.gameObject.SetActive(true);
		}
		
		private void DisplayTwoStars () {
			goldStar1.gameObject.SetActive(true);
			goldStar2.gameObject.SetActive(true);
			greyStar3.gameObject.SetActive(true);
		}
		
		private void DisplaySuperAchievement () {
			superAchievement.gameObject.SetActive(true);
		}
	}
}
