/*
 * Loads, saves and resets per-pack level progress, kept as encrypted XML files under
 * Application.persistentDataPath, one file per pack named after it. When a pack's file cannot be
 * loaded, default progress with only the first level unlocked is saved and returned in its place.
 * Saving a level result keeps the better completion status, unlocks the next level and copies the
 * pack's star count into PlayerPrefsStorage. On iPhone it also writes a gc.xml file that lists
 * each Game Center achievement id at progress 0.
 */
using System.Collections.Generic;
using System.IO;
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Integration;

namespace Com.Cyvotix.FlipTheBoard.PersistantStorage
{
	public class ProgressStorageManager
	{
		private readonly string PersistentDataPath = Application.persistentDataPath;
		
		private const string GameCenterFileName = "gc";
		
		/// <summary>
		/// Shared status instances, reused for every default level and for each level that gets
		/// unlocked.
		/// </summary>
		private readonly LevelAchievement LevelAchievementUnlocked = new LevelAchievement(AchievementUtils.LevelCompletionStatus.Unlocked);
		private readonly LevelAchievement LevelAchievementLocked = new LevelAchievement(AchievementUtils.LevelCompletionStatus.Locked);
		
		/// <summary>
		/// Clears PlayerPrefs progress, points the UI back at the City pack and resets external
		/// achievements before the files are deleted and rebuilt.
		/// </summary>
		public void ResetOverallProgress(){
			PlayerPrefsStorage.ResetProgress();
			UIManager.Instance.CurrentLevelPackName = LevelPackNames.City;
			ExternalAchievementManager.Instance.ResetAchievements();
			
			DeleteLevelAchievementsProgress();
			CreateDefaultGameCenterAchievements();
			FlurryAnalyticsLogger.LogProgressReseted();
		}

		private void DeleteLevelAchievementsProgress ()
		{
			// Deletes every .xml file in the folder, gc.xml included; LoadProgressTotal then finds
			// no files and recreates default progress for its packs.
			string[] files = System.IO.Directory.GetFiles(PersistentDataPath,"*.xml");
			foreach(string file in files ) {
				File.Delete(file);
			}
			LoadProgressTotal();
		}
		 
		/// <summary>
		/// Loads only City, Factory and Laboratory, in that order.
		/// </summary>
		public List<LevelPack> LoadProgressTotal()
		{
			List<LevelPack> levelPacks = new List<LevelPack>();
			levelPacks.Add (LoadProgress(LevelPackNames.City));
			levelPacks.Add (LoadProgress(LevelPackNames.Factory));
			levelPacks.Add (LoadProgress(LevelPackNames.Laboratory));
			return levelPacks;
		}
		
		public LevelPack LoadProgress(string levelPackName)
		{
			LevelPack levelPack;
			
			// Any load failure, such as a missing file or one written on a different device, falls
			// through to the defaults.
			try{
				levelPack = ProgressSerializer.Load<LevelPack>(GetPath(levelPackName));
			}
			catch{
				levelPack = null;
			}
			
			if (levelPack == null) {
				// Whenever any pack falls back to defaults, gc.xml is rewritten as well.
				CreateDefaultGameCenterAchievements();
				levelPack = CreateDefaultProgress(levelPackName);
			}
			
			return levelPack;
		}
		
		public LevelPack SaveProgress(string levelPackName, int levelIndex, LevelAchievement levelAchievement)
		{
			Debug.Log("===== "+levelPackName+"  "+levelIndex+" "+levelAchievement.completionStatus);
			
			// Unlike LoadProgress, this does not catch errors, so a missing or unreadable file
			// throws; levelIndex must also be within pack.levels.
			LevelPack pack = ProgressSerializer.Load<LevelPack>( GetPath(levelPackName) );
			
			AchievementUtils.LevelCompletionStatus previousCompletionStatus = pack.levels[levelIndex].levelAchievement.completionStatus;
			
			// Relies on the enum order of completion statuses: a new status replaces the stored
			// one only if its value is greater, so a worse result never overwrites a better one.
			if(previousCompletionStatus < levelAchievement.completionStatus){
				Debug.Log("============CHANGE!===========");
				pack.levels[levelIndex].levelAchievement = levelAchievement;
			}
			
			UnlockNextLevel(levelIndex, pack);
			PlayerPrefsStorage.SaveNumberCollectedStarsForPack(levelPackName, pack.StarCount);
			ProgressSerializer.Save<LevelPack>( GetPath(levelPackName), pack );
			return pack;
		}

		private void UnlockNextLevel (int levelIndex, LevelPack pack)
		{
			// At the last index there is no next level. Otherwise a locked next level becomes
			// unlocked, and any other status is left as it is.
			if(IsLastLevel(levelIndex, pack))
				return;
		
			Level nextLevel = pack.levels[levelIndex + 1];
			if( nextLevel.levelAchievement.completionStatus == AchievementUtils.LevelCompletionStatus.Locked)
				nextLevel.levelAchievement = LevelAchievementUnlocked;
		}
		
		private LevelPack CreateDefaultProgress (string levelPackName)
		{
			Debug.Log ("Creating default proress.");
			
			LevelPack pack = new LevelPack();
			pack.levelPackName = levelPackName;
			pack.levels.Add(new Level(0, LevelAchievementUnlocked));
			// E.g. with NumberOfLevels 3: level 0 is unlocked, and levels 1 and 2 are locked.
			for(int i=1; i < pack.NumberOfLevels; i++)
				pack.levels.Add(new Level(i, LevelAchievementLocked));
			
			ProgressSerializer.Save<LevelPack>( GetPath(levelPackName), pack );
			
			return pack;
		}

		private void CreateDefaultGameCenterAchievements ()
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				GameCenterAchievementsHolder holder = new GameCenterAchievementsHolder() {
					achievementIds = new List<string>(),
					achievementProgress = new List<float>()
				};
				
				foreach(string aichementId in MoblieAchievementUtils.AchievementIds){
					holder.achievementIds.Add(aichementId);
					holder.achievementProgress.Add(0);
				}
				ProgressSerializer.Save<GameCenterAchievementsHolder>( GetPath(GameCenterFileName), holder );
			}
		}
		
		private string GetPath(string fileName)
		{
			// A pack or file name X maps to X.xml inside persistentDataPath.
			return Path.Combine(PersistentDataPath, string.Format("{0}.xml", fileName));	
		}
		
		private static bool IsLastLevel( int levelIndex, LevelPack pack )
		{
			return levelIndex == ( pack.NumberOfLevels - 1 );
		}
	}
}
