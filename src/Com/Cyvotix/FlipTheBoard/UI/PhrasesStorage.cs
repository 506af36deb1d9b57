/*
 * Singleton holding inspector-set text: praise lists per completion status, unhappy shouts, dialog
 * and story strings, and tutorial step texts. Init maps each star status to its praise list, and
 * the getters pick a random entry with Unity's Random.Range.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Sound;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.Framework;


namespace Com.Cyvotix.FlipTheBoard.UI {
	public class PhrasesStorage : MonoSingleton<PhrasesStorage> {
		
		public List<string> noStarPraises;
		public List<string> oneStarPraises;
		public List<string> twoStarPraises;
		public List<string> allStarPraises;
		public List<string> perfectPraises;
		
		public List<string> unhappyShouts;
		
		public string notAllTilesOccupiedText;
		public string resetProgressTitle;
		public string resetProgressText;

		public string startCityStory;
		public string startFactoryStory;
		public string startLabStory;
		public string startCottageTownStory;
		
		public string endCityStory;
		public string endFactoryStory;
		public string endLabStory;
		public string endCottageTownStory;
		
		public List<string> tutStepNames;
		public List<string> tutStepDescriptions;
		
		/// <summary>
		/// Holds only NoStars, OneStar, TwoStars, AllStars and Perfect; GetPraiseText with any
		/// other status throws KeyNotFoundException.
		/// </summary>
		private IDictionary<AchievementUtils.LevelCompletionStatus, List<string>> _praisePhrases;
		
		
		/// <summary>
		/// Must run before GetPraiseText, which reads _praisePhrases.
		/// </summary>
		public override void Init () {
			_praisePhrases = new Dictionary<AchievementUtils.LevelCompletionStatus, List<string>>();
			_praisePhrases[AchievementUtils.LevelCompletionStatus.NoStars] = noStarPraises;
			_praisePhrases[AchievementUtils.LevelCompletionStatus.OneStar] = oneStarPraises;
			_praisePhrases[AchievementUtils.LevelCompletionStatus.TwoStars] = twoStarPraises;
			_praisePhrases[AchievementUtils.LevelCompletionStatus.AllStars] = allStarPraises;
			_praisePhrases[AchievementUtils.LevelCompletionStatus.Perfect] = perfectPraises;
			Debug.Log("PraiseManager inited.");
		}
		
		public string GetPraiseText (AchievementUtils.LevelCompletionStatus completionStatus) {
			List<string> phrases = _praisePhrases[completionStatus];
			Debug.Log("count praises: " + phrases.Count);
			// The int overload of Random.Range excludes its max, so the index runs from 0 to
			// Count-1; three phrases give 0, 1 or 2. An empty list yields 0, and indexing it
			// throws.
			int randomIndex = Random.Range (0, phrases.Count);
			return phrases[randomIndex];
		}
		
		public string GetUnhappyShout () {
			// Same pick as GetPraiseText; an empty unhappyShouts list makes the index throw.
			int randomIndex = Random.Range (0, unhappyShouts.Count);
			return unhappyShouts[randomIndex];
		}
	}
}
