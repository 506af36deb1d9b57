/*
 * Holds the star counts needed to open the Laboratory and CottageTown packs, and refreshes the
 * saved total of collected stars from the stored pack progress.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.PersistantStorage
{
	public static class UnlockLevelUtils
	{
		private const int NumberOfStarsToUnlockLabPack = 300;
		private const int NumberOfStarsToUnlockCottageTownPack = 500;
		
		private static Dictionary<string, int> _starsToUnlock;
		
		static UnlockLevelUtils ()
		{
			_starsToUnlock = new Dictionary<string, int>();
			_starsToUnlock [LevelPackNames.Laboratory] = NumberOfStarsToUnlockLabPack;
			_starsToUnlock [LevelPackNames.CottageTown] = NumberOfStarsToUnlockCottageTownPack;
		}
		
		/// <summary>
		/// Only those two packs have an entry; any other name throws KeyNotFoundException.
		/// </summary>
		public static int GetNumberOfStarsToUnlock (string packName)
		{
			return _starsToUnlock [packName];
		}
		
		public static void UpdateTotalCollectedStars ()
		{
			// Loading may create and save default progress for packs whose files are missing; the
			// total counts only the packs that LoadProgressTotal returns.
			List<LevelPack> levelPacks = new ProgressStorageManager ().LoadProgressTotal ();
			int totalStars = CountAchievementUtils.CalcTotalStarsCollected (levelPacks);
			PlayerPrefsStorage.SaveTotalStarsCollected (totalStars);
		}
	}
}
