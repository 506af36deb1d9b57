/*
 * Switches between seven screen objects, keeping exactly the requested one active, and drives the
 * in-game labels. Menu screens go through ShowMenuScreen and pack screens through ShowPackScreen.
 * Both first call ShowScreen, which closes open dialogs and toggles screens, then start a
 * background coroutine. The pack background is chosen from CurrentLevelPackName, so that name must
 * be set before a pack screen is shown.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Tutorial;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.Framework;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    /// <summary>
    /// Shows one screen at a time; the background follows (the menu's on menus, the pack's on grid
    /// and game).
    /// </summary>
    public class UIManager : MonoSingleton<UIManager>
    {
        public GameObject mainMenu;
        public GameObject levelPacksList;
        public GameObject levelPackGrid;
        public GameObject gameScreen;
        public GameObject levelComplete;
        public GameObject settings;
        public GameObject about;

        public GameObject levelTilesParent;
        public GameObject levelTilePrefab;
        public GameBackgroundController backgroundController;
        public ShowLevelCompleteController levelCompleteController;

        public UILabel timerLabel;
        public UILabel pairLabel;
        public UILabel moveCountLabel;
        public UILabel messageLabel;
        public UILabel shoutLabel;

        /// <summary>
        /// Set to City in Init and replaced when a pack grid opens. ManagerUtils and StoryManager
        /// read it to build level paths and pick stories.
        /// </summary>
        public string CurrentLevelPackName { get; set; }

        public override void Init() {
            CurrentLevelPackName = LevelPackNames.City;
            Debug.Log("UIManager inited.");
        }

        public void ShowMainMenu() {
            ShowMenuScreen(mainMenu);
        }

        public void ShowLevelPacksList() {
            ShowMenuScreen(levelPacksList);
        }

        /// <summary>
        /// Does the same as ShowLevelPacksList.
        /// </summary>
        public void ShowLevelPacksListFromGrid() {
            ShowMenuScreen(levelPacksList);
        }

        public void ShowSettings() {
            ShowMenuScreen(settings);
        }

        public void ShowAbout() {
            ShowMenuScreen(about);
        }

        /// <summary>
        /// The tiles are made afresh each time: DisplayAchievementController only turns things on.
        /// </summary>
        public void ShowLevelPackGrid(string levelPackName) {
            // Set first, because ShowPackScreen below picks the background from it.
            CurrentLevelPackName = levelPackName;
            levelTilesParent.transform.DestroyAllChildren();
            // One tile per saved level: the count comes from the progress file, not from
            // LevelPack.NumberOfLevels.
            List<Level> levels = new ProgressStorageManager().LoadProgress(levelPackName).levels;
            for (int i = 0; i < levels.Count; i++) {
                GameObject tile = NGUITools.AddChild(levelTilesParent, levelTilePrefab);
                tile.name = "Level" + (i + 1);
                // Tiles load by zero-based index but are named and numbered from one, so index 0
                // is shown as Level1.
                tile.GetComponent<ButtonLevelTile>().levelToLoad = i;
                DisplayAchievementController display = tile.GetComponent<DisplayAchievementController>();
                display.LevelNumberDisplayed = i + 1;
                display.DisplayAchievement(levels[i].levelAchievement.completionStatus);
            }
            ShowPackScreen(levelPackGrid);
        }

        public void ShowGameUI() {
            // Clears any message left from the previous level before the game screen appears.
            ShowMessage("", "");
            ShowPackScreen(gameScreen);
            // The tutorial check runs after the game screen is active.
            TutorialManager.Instance.StartTutorialIfRequired();
        }

        public void ShowLevelComplete(AchievementUtils.LevelCompletionStatus status) {
            ShowPackScreen(levelComplete);
            levelCompleteController.DisplayAchievement(status);
        }

        public void BackToCurrentLevelPackWhileInGame() {
            // The level is unloaded before the grid is rebuilt, so the grid shows progress without
            // the level still loaded.
            GameManager.Instance.UnloadCurrentLevel();
            ShowLevelPackGrid(CurrentLevelPackName);
        }

        public void ReloadCurrentlevel() {
            GameManager.Instance.ReloadCurrentlevel();
        }

        public void UpdateLevelTimer(float secondsLeft) {
            // Rounding up means 59.2 seconds shows 1:00, not 0:59; 125 seconds shows 2:05.
            int seconds = Mathf.CeilToInt(secondsLeft);
            timerLabel.text = string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
        }

        public void UpdatePairLabel(int max, int current) {
            // With current 2 and max 5, the label reads "2/5".
            pairLabel.text = current + "/" + max;
        }

        public void UpdateMoveCountLabel(int moveCount) {
            moveCountLabel.text = "" + moveCount;
        }

        public void ShowMessage(string text, string shout) {
            messageLabel.text = text;
            shoutLabel.text = shout;
        }

        void ShowMenuScreen(GameObject screen) {
            ShowScreen(screen);
            // The coroutine runs on this component, so the background changes over frames after
            // the screen has switched.
            StartCoroutine(backgroundController.ShowMenuBackground());
        }

        void ShowPackScreen(GameObject screen) {
            ShowScreen(screen);
            StartCoroutine(backgroundController.ShowGameBackground(CurrentLevelPackName));
        }

        /// <summary>
        /// A story or dialog open on the screen left is closed, as its cancel button closes it.
        /// </summary>
        void ShowScreen(GameObject screen) {
            foreach (ButtonDialogCancel cancel in DialogManager.Instance.dialogParent.GetComponentsInChildren<ButtonDialogCancel>()) {
                // Each cancel button's parent is destroyed, which removes the whole dialog it
                // belongs to.
                Destroy(cancel.transform.parent.gameObject);
            }
            foreach (GameObject each in new[] {mainMenu, levelPacksList, levelPackGrid, gameScreen, levelComplete, settings, about}) {
                // Only the object passed in stays active; passing anything outside this list hides
                // all seven screens.
                each.SetActive(each == screen);
            }
        }
    }
}
