/*
 * Wraps PlayerPrefs for the game's persisted flags, counters and per-pack values, storing booleans
 * as the ints 1 and 0. Because PlayerPrefs.GetInt returns 0 for a missing key, an unset flag reads
 * as false and an unset count or index reads as 0. Per-pack values use keys made by appending a
 * fixed suffix to the pack name. Only the first-play and tutorial setters call PlayerPrefs.Save at
 * once; the other setters are written out when Unity next saves PlayerPrefs. ResetProgress removes
 * the progress, ad, rating and per-pack keys, but leaves the sound, music and last-ping values in
 * place.
 */
using System;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.PersistantStorage
{
	/*
	 * Facade on top of PlayerPrefs class
	 */
	public static class PlayerPrefsStorage
	{
		private const string IsTutorialComplete = "IsTutorialComplete";
		private const string AlreadyPlayed = "AlreadyPlayed";
		private const string NumberOfStarsCollectedToUnlockLab = "NumberOfStarsCollectedToUnlockLab";
		
		private const string IsAdsShowingValid = "IsAdsShowingValid";
		private const string IsAdsShowingValidCounter = "ShowAdsCounter";
		/// <summary>
		/// Number of IsCounterValidToShowAds calls per true result; see IsCounterValid.
		/// </summary>
		private const int TimeToShowAdsOn = 5;
		private const string LastDayPingedTime2Play = "PingTime2Play";
		
		
		private const string SoundEnabled = "SoundEnabled";
		private const string MusicEnabled = "MusicEnabled";
		
		private const string CollectedStarCount = "CollectedStarCount";
		private const string BeginStoryShown = "BeginStoryShown";
		private const string EndStoryShown = "EndStoryShown";
		private const string LastLevelPlayedIndex = "LastLevelPlayedIndex";
		
		private const string AndroidRated = "AndroidRated";
		private const string AndroidRatedCounter = "AndroidRatedCounter";
		/// <summary>
		/// Number of IsCounterValidToShowRateDialog calls per true result, counted the same way as
		/// for ads.
		/// </summary>
		private const int TimeToShowRateDialog = 4;
		
		/// <summary>
		/// Booleans are stored as these ints; any stored value other than 1 reads as false.
		/// </summary>
		private const int StorageTrue = 1;
		
		private const int StorageFalse = 0;
		
		public static bool IsUserPlayingFirstTime()
		{
			bool alreadyPlayed = PlayerPrefs.GetInt (AlreadyPlayed) == StorageTrue;
			return !alreadyPlayed;
		}
		
		public static void MarkAlreadyPlayedGame()
		{
			PlayerPrefs.SetInt (AlreadyPlayed, StorageTrue);
			PlayerPrefs.Save ();
		}
		
		public static bool IsTutoriaAlreadyCompleted()
		{
			return (PlayerPrefs.GetInt (IsTutorialComplete) == StorageTrue);
		}
		
		public static void MarkTutorialAsCompleted()
		{
			PlayerPrefs.SetInt (IsTutorialComplete, StorageTrue);
			PlayerPrefs.Save ();
		}
		
		public static bool IsSoundEnabled()
		{
			// A missing key is first stored as enabled, so sound defaults to on and the key exists
			// from then on.
			if (!PlayerPrefs.HasKey (SoundEnabled)) {
				SetSoundStatus(true);
			}
			return (PlayerPrefs.GetInt(SoundEnabled) == StorageTrue);
		}
		public static void SetSoundStatus(bool enabled)
		{
			PlayerPrefs.SetInt (SoundEnabled, enabled?StorageTrue:StorageFalse);
		}
		
		public static bool IsMusicEnabled()
		{
			// Same default-to-on rule as for sound.
			if (!PlayerPrefs.HasKey (MusicEnabled)) {
				SetMusicStatus(true);
			}
			return (PlayerPrefs.GetInt(MusicEnabled) == StorageTrue);
		}
		public static void SetMusicStatus(bool enabled)
		{
			PlayerPrefs.SetInt (MusicEnabled, enabled?StorageTrue:StorageFalse);
		}
		
		public static void MarkShowingAdsAsValid()
		{
			Debug.Log("MarkShowingAdsAsValid()");
			PlayerPrefs.SetInt(IsAdsShowingValid, StorageTrue);
		}
		
		public static bool IsMarkedValidToShowAds()
		{
			int isAdsShowValidVal = PlayerPrefs.GetInt(IsAdsShowingValid);
			bool isAdsShowValid = (isAdsShowValidVal == StorageTrue);
			Debug.Log("IsMarkedValidToShowAds() "+isAdsShowValid);
			return isAdsShowValid;
		}
		
		public static bool IsCounterValidToShowAds()
		{
			return IsCounterValid(IsAdsShowingValidCounter, TimeToShowAdsOn);
		}
		
		public static void SetLastDayPinged(int today){
			PlayerPrefs.SetInt(LastDayPingedTime2Play, today);
		}
		
		/// <summary>
		/// Compares the stored number with DateTime.Today.Day, which is the day of the month from 1
		/// to 31, so SetLastDayPinged must be given a value on that scale.
		/// </summary>
		public static bool AlreadyPingedToday(){
			int lastDayVal = PlayerPrefs.GetInt(LastDayPingedTime2Play);
			Debug.Log("Already pinged today? : "+(lastDayVal == DateTime.Today.Day));
			return (lastDayVal == DateTime.Today.Day);
		}

		#region total stars count
		public static void SaveTotalStarsCollected(int totalStarsCollected)
		{
			PlayerPrefs.SetInt(NumberOfStarsCollectedToUnlockLab, totalStarsCollected);
		}
		
		public static int GetTotalStarsCollected()
		{
			return PlayerPrefs.GetInt(NumberOfStarsCollectedToUnlockLab);
		}
		#endregion
		
		#region StarsForPackNumberOf

		public static void SaveNumberCollectedStarsForPack(string levelPackName, int collectedStars){
			Debug.Log("SaveNumberCollectedStarsForPack() "+levelPackName+" "+collectedStars);
			PlayerPrefs.SetInt(GetNameCollectedStarsForPack(levelPackName), collectedStars);
		}
		public static int GetNumberCollectedStarsForPack(string levelPackName){
			return PlayerPrefs.GetInt(GetNameCollectedStarsForPack(levelPackName));
		}
		#endregion
		
		#region LevelStories
		/// <summary>
		/// Checks only that the key exists, not its value; ResetProgressForPacks deletes the key to
		/// clear the mark.
		/// </summary>
		public static bool WasBeginStoryShown(string packName){
			return PlayerPrefs.HasKey(packName+BeginStoryShown);
		}
		public static bool WasEndStoryShown(string packName){
			return PlayerPrefs.HasKey(packName+EndStoryShown);
		}
		
		public static void MarkBeginStoryAsShown(string packName){
			PlayerPrefs.SetInt(GetNameBeginStoryShown(packName), StorageTrue);
		}
		public static void MarkEndStoryAsShown(string packName){
			PlayerPrefs.SetInt(GetNameEndStoryShown(packName), StorageTrue);
		}
		#endregion LevelStories
		
		#region lastLevelIndex
		public static void SaveLastLevelPlayedIndex(string packName, int index){
			PlayerPrefs.SetInt(GetNameLastLevelPlayedIndex(packName), index);
		}
		
		public static int GetLastLevelPlayedIndex(string packName){
			return PlayerPrefs.GetInt(GetNameLastLevelPlayedIndex(packName));
		}
		#endregion lastLevelIndex
		
		#region resetProgress
		
		public static void ResetProgress ()
		{
			//remove level pack progress
			ResetProgressForPacks();
			//remove all app progress
			PlayerPrefs.DeleteKey(IsTutorialComplete);
			PlayerPrefs.DeleteKey(AlreadyPlayed);
			PlayerPrefs.DeleteKey(IsAdsShowingValid);
			PlayerPrefs.DeleteKey(IsAdsShowingValidCounter);
			PlayerPrefs.DeleteKey(AndroidRated);
			PlayerPrefs.DeleteKey(AndroidRatedCounter);
			
			PlayerPrefs.DeleteKey(NumberOfStarsCollectedToUnlockLab);
		}
		
		private static void ResetProgressForPacks ()
		{
			// Only packs listed by LevelPackNames.GetAllPackNames are cleared; the key names come
			// from the same helpers the setters use, so they match.
			foreach(string packName in LevelPackNames.GetAllPackNames()){
				PlayerPrefs.DeleteKey(GetNameCollectedStarsForPack(packName));
				PlayerPrefs.DeleteKey(GetNameBeginStoryShown(packName));
				PlayerPrefs.DeleteKey(GetNameEndStoryShown(packName));
				PlayerPrefs.DeleteKey(GetNameLastLevelPlayedIndex(packName));
			}
		}
		#endregion resetProgress
		
		#region utility
		/// <summary>
		/// A pack named X gets the key XCollectedStarCount; the other helpers follow the same
		/// pattern with their own suffixes.
		/// </summary>
		private static string GetNameCollectedStarsForPack(string levelPackName){
			return levelPackName+CollectedStarCount;
		}
		private static string GetNameBeginStoryShown(string levelPackName){
			return levelPackName+BeginStoryShown;
		}
		private static string GetNameEndStoryShown(string levelPackName){
			return levelPackName+EndStoryShown;
		}
		private static string GetNameLastLevelPlayedIndex(string levelPackName){
			return levelPackName+LastLevelPlayedIndex;
		}
		#endregion
		
		#region rating
		public static void MarkAndroidAsRated(){
			Debug.Log("MarkAndroidAsRated()");
			PlayerPrefs.SetInt(AndroidRated, StorageTrue);
		}
		
		public static bool AlreadyRatedAndroid(){
			return (PlayerPrefs.GetInt(AndroidRated) == StorageTrue);
		}
		
		public static bool IsCounterValidToShowRateDialog(){
			return IsCounterValid(AndroidRatedCounter, TimeToShowRateDialog);
		}
		#endregion

		/// <summary>
		/// Increments and stores the counter on every call, and returns true only when the new
		/// value equals the threshold. It then deletes the key so counting restarts from 0. With a
		/// threshold of 5, calls one to four return false, the fifth returns true, and the sixth
		/// starts again at 1.
		/// </summary>
		private static bool IsCounterValid(string counterId, int timeWhenCounterIsValid){
			int currentValue = PlayerPrefs.GetInt(counterId);
			PlayerPrefs.SetInt(counterId, ++currentValue);
			Debug.Log("Counter: "+currentValue);
			
			if(currentValue == timeWhenCounterIsValid ) {
				PlayerPrefs.DeleteKey(counterId);
				return  true;
			}
			
			return false;
		}
	}
}
