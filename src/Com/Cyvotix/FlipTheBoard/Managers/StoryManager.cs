using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.UI;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    /// <summary>
    /// Shows each pack's start story on its first level and its end story on its last level, once.
    /// </summary>
    public class StoryManager : MonoBehaviour
    {
        public GameObject storyParent;
        public GameObject storyPrefab;

        public void ShowBeginPackStoryIfRequired() {
            var pack = UIManager.Instance.CurrentLevelPackName;
            if (GameManager.Instance.IsCurrentLevelFirst && !PlayerPrefsStorage.WasBeginStoryShown(pack)) {
                var phrases = PhrasesStorage.Instance;
                ShowStory(new Dictionary<string, string> {
                    {LevelPackNames.City, phrases.startCityStory}, {LevelPackNames.Factory, phrases.startFactoryStory},
                    {LevelPackNames.Laboratory, phrases.startLabStory}, {LevelPackNames.CottageTown, phrases.startCottageTownStory}
                }[pack]);
                PlayerPrefsStorage.MarkBeginStoryAsShown(pack);
            }
        }

        /// <summary>
        /// True when the end story was shown; it then takes the place of the level-complete screen.
        /// </summary>
        public bool ShowEndPackStoryIfRequired() {
            var pack = UIManager.Instance.CurrentLevelPackName;
            if (!GameManager.Instance.IsCurrentLevelLast || PlayerPrefsStorage.WasEndStoryShown(pack)) {
                return false;
            }
            // The end story is told over the finished pack's grid.
            UIManager.Instance.BackToCurrentLevelPackWhileInGame();
            var phrases = PhrasesStorage.Instance;
            ShowStory(new Dictionary<string, string> {
                {LevelPackNames.City, phrases.endCityStory}, {LevelPackNames.Factory, phrases.endFactoryStory},
                {LevelPackNames.Laboratory, phrases.endLabStory}, {LevelPackNames.CottageTown, phrases.endCottageTownStory}
            }[pack]);
            PlayerPrefsStorage.MarkEndStoryAsShown(pack);
            return true;
        }

        void ShowStory(string story) {
            Debug.Log("Story: " + story);
            NGUITools.AddChild(storyParent, storyPrefab).GetComponentInChildren<UILabel>().text = story;
        }
    }
}
