/*
 * Drives the level lifecycle. Loading reads a level model from the current pack, builds its board,
 * fits the camera and starts progress tracking. Unloading clears pooled tubes, board children,
 * stored moves and counters. Completing scores the level, saves progress and shows the win screen.
 * IsPlayingLevel is the shared flag AchievementManager reads each frame to advance its timer: it
 * is set on load and cleared on unload and completion. Reload and next-level both unload before
 * loading, and quit and pause events are forwarded to analytics.
 */
using System.Collections;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.Storage;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.Framework;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    [RequireComponent(typeof (StoryManager))]
    public class GameManager : MonoSingleton<GameManager>
    {
        /// <summary>
        /// IsCurrentLevelFirst and IsCurrentLevelLast compare the loaded level's index against
        /// these two constants.
        /// </summary>
        public const int FirstLevelIndex = 0;
        public const int LastLevelLevelIndex = 63;
        public BoardConstructor boardConstructor;
        public GameObject boardParent;
        GameLevelModel _currentGameLevel;
        AchievementManager _achievementManager;

		public LevelAchievement CurrentAchievement { get; private set; }
        public GameLevelModel CurrentGameLevel {
            get { return _currentGameLevel; }
        }
        /// <summary>
        /// Valid only while a level is loaded; UnloadCurrentLevel sets the model to null.
        /// </summary>
        public bool IsCurrentLevelFirst {
            get { return _currentGameLevel.LevelIndex == FirstLevelIndex; }
        }
        
		public bool IsCurrentLevelLast {
            get { return _currentGameLevel.LevelIndex == LastLevelLevelIndex; }
        }
        public bool IsPlayingLevel { get; set; }
        
		public override void Init() {
			InputUtils.DisableMultitouch();

            IsPlayingLevel = false;
            // Cached once; loading, unloading and completing all use it, so Init must run before
            // them.
            _achievementManager = AchievementManager.Instance;
            FlurryAnalyticsLogger.LogSessionStarted();
			Debug.Log("GameManager inited.");
		}
        
		public void ReloadCurrentlevel() {
            // The index must be read first because unloading nulls the level model.
            var currentLevelIndex = _currentGameLevel.LevelIndex;
            FlurryAnalyticsLogger.LogLevelReloaded(currentLevelIndex);
            UnloadCurrentLevel();
            LoadLevel(currentLevelIndex);
        }
        
		public void LoadNextLevel() {
            var nextLevelIndex = _currentGameLevel.LevelIndex + 1;
            UnloadCurrentLevel();
            LoadLevel(nextLevelIndex);
        }
        
		public void LoadLevel(int levelIndex) {
            // The index is saved as last played under the current pack name before the level file
            // is even read.
            PlayerPrefsStorage.SaveLastLevelPlayedIndex(UIManager.Instance.CurrentLevelPackName, levelIndex);
            IsPlayingLevel = true;
            boardParent.Enable();

            var pathToCurrentLevel = ManagerUtils.ConstructPathToCurrentLevelPackLevel(levelIndex);
            _currentGameLevel = GameLevelReader.ReadGameLevelModel(pathToCurrentLevel);
            CounstructBoard();
            AdjustCameraToBoardSize();
            UIManager.Instance.ShowGameUI();
            // Tracking starts after the board, camera and UI are ready, so setup time is not
            // counted toward play duration.
            _achievementManager.StartTrackingProgress();
            gameObject.GetComponent<StoryManager>().ShowBeginPackStoryIfRequired();
            FlurryAnalyticsLogger.LogLevelLoaded(levelIndex);
        }
        
		public void UnloadCurrentLevel() {
            IsPlayingLevel = false;
            TubesPool.Instance.RecycleAllTubes();
            ResetRotator();
            boardParent.transform.DestroyAllChildren();
            _achievementManager.Reset();
            MoveStorage.Instance.ClearStorage();
            MoveManager.Instance.Reset();
            // Nulled last, after every reset has run; the next LoadLevel replaces it.
            _currentGameLevel = null;
        }
        
		void ResetRotator() {
            boardParent.GetComponent < BoardRotator >().Reset();
		}
        
		/// <summary>
		/// Runs as a coroutine. Clearing IsPlayingLevel first freezes the recorded duration, so the
		/// half-second pause is not counted in play time.
		/// </summary>
		public IEnumerator CompleteLevel() {
            IsPlayingLevel = false;
            yield return new WaitForSeconds(0.5f);
            boardParent.Disable();

            CurrentAchievement = _achievementManager.GetLevelAchievement();
            Debug.Log("Ach: " + CurrentAchievement.ToString());
            // Logging runs before saving because it compares the stored completed count with this
            // level's index. With 5 levels completed and index 5, this is a first completion;
            // saving may change that count.
            LogLevelCompletion();
            SaveCompletedLevelProgress(CurrentAchievement);

            UnlockLevelUtils.UpdateTotalCollectedStars();
            ExternalAchievementManager.Instance.UpdateExternalProgress();
            ShowWinScreen(CurrentAchievement.completionStatus);
            AdsManager.Instance.ShowAdsOnWinScreen(AdsManager.AdProviders.Playhaven);
		}
        
		void LogLevelCompletion() {
            var completedLevelsCount = new ProgressStorageManager().LoadProgress(UIManager.Instance.CurrentLevelPackName).CompletedLevelsCount;
            var isFirstCompletion = completedLevelsCount == _currentGameLevel.LevelIndex;
            Debug.Log("Completed first time?: " + isFirstCompletion + ", cur index: " + _currentGameLevel.LevelIndex + ", compl count : " + completedLevelsCount);
            FlurryAnalyticsLogger.LogLevelComplete(_currentGameLevel.LevelIndex, CurrentAchievement.completionStatus,
                                                   isFirstCompletion);
        }
        
		void SaveCompletedLevelProgress(LevelAchievement achievement) {
            var progressStorage = new ProgressStorageManager();
            var levelPackName = UIManager.Instance.CurrentLevelPackName;
            progressStorage.SaveProgress(levelPackName, _currentGameLevel.LevelIndex, achievement);
        }
        
		void ShowWinScreen(AchievementUtils.LevelCompletionStatus completionStatus) {
            Debug.Log("ShowWinScreen()");
            // When the end-of-pack story is shown, it replaces the level-complete screen.
            if (!gameObject.GetComponent<StoryManager>().ShowEndPackStoryIfRequired()) {
                UIManager.Instance.ShowLevelComplete(completionStatus);
            }
        }
        
		void CounstructBoard() {
            boardConstructor.ConstructBoard(_currentGameLevel);
        }
        
		void AdjustCameraToBoardSize() {
            GeneralUtils.AdjustCamera(_currentGameLevel.BoardSize);
        }
		
        public void OnApplicationQuit () {
            Debug.Log("OnApplicationQuit");
            AnalyticsManager.Instance.OnEndSession();
        }
 
        /// <summary>
        /// Handles the high level focus state of the application.
        /// </summary>
        /// <param name="pauseStatus">
        /// If set to <c>true</c> the analytics session is ended, otherwise
        /// a page view is reported.
        /// </param>
        public void OnApplicationPause (bool pauseStatus) {
            if (pauseStatus) {
				AnalyticsManager.Instance.OnEndSession();
            } else {
                AnalyticsManager.Instance.OnPageView();
            }
        }
    }
}
