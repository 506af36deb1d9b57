/*
 * Sends game events to Flurry. Each public method names one event and hands its parameters to
 * LogEvent as alternating key and value strings. LogEvent sends the bare event name when there are
 * no parameters; otherwise it packs them into a dictionary first. LogSessionStarted is the only
 * method that does not log an event: it opens the session with ApiKey.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    /// <summary>
    /// Sends the game's analytics events to Flurry, one named event per call with its values.
    /// </summary>
    public static class FlurryAnalyticsLogger
    {
        /// <summary>
        /// Read only by LogSessionStarted; event logging does not pass the key again.
        /// </summary>
        private const string ApiKey = "YOUR_FLURRY_API_KEY";

        public static void LogSessionStarted()
        {
            FlurryAgent.StartSession(ApiKey);
        }

        public static void LogLevelLoaded(int levelIndex)
        {
            LogEvent("LevelLoaded", "level", levelIndex.ToString());
        }

        public static void LogLevelReloaded(int levelIndex)
        {
            LogEvent("LevelReloaded", "level", levelIndex.ToString());
        }

        /// <summary>
        /// All three values go as text, for example level 3 finished first time with two stars
        /// gives level=3, status=TwoStars, firstCompletion=True.
        /// </summary>
        public static void LogLevelComplete(int levelIndex, AchievementUtils.LevelCompletionStatus status, bool isFirstCompletion)
        {
            LogEvent("LevelComplete", "level", levelIndex.ToString(), "status", status.ToString(),
                     "firstCompletion", isFirstCompletion.ToString());
        }

        public static void LogLevelPackEntered(string levelPackName)
        {
            LogEvent("LevelPackEntered", "pack", levelPackName);
        }

        public static void NextLevelButtonPressed()
        {
            LogEvent("NextLevelButtonPressed");
        }

        public static void LogSettingsEntered()
        {
            LogEvent("SettingsEntered");
        }

        public static void LogProgressReseted()
        {
            LogEvent("ProgressReseted");
        }

        public static void LogShowedRateAndroid()
        {
            LogEvent("ShowedRateAndroid");
        }

        public static void LogUserRatedGameAndroid()
        {
            LogEvent("UserRatedGameAndroid");
        }

        public static void LogClickedLightomania()
        {
            LogEvent("ClickedCrossPromotion");
        }

        /// <summary>
        /// keysAndValues alternate: key, value, key, value...
        /// </summary>
        private static void LogEvent(string eventName, params string[] keysAndValues)
        {
            // With no pairs, the one-argument overload is used instead of sending an empty
            // dictionary.
            if (keysAndValues.Length == 0)
            {
                FlurryAgent.LogEvent(eventName);
                return;
            }
            var parameters = new Dictionary<string, string>();
            // The array must hold an even count, because each step reads a key and the value after
            // it.
            for (var i = 0; i < keysAndValues.Length; i += 2)
            {
                // The indexer assigns rather than adds, so a repeated key keeps its last value
                // instead of throwing.
                parameters[keysAndValues[i]] = keysAndValues[i + 1];
            }
            FlurryAgent.LogEvent(eventName, parameters);
        }
    }
}
