using System.Collections.Generic;

namespace Com.Cyvotix.FlipTheBoard.Model
{
    /// <summary>
    /// One pack's saved progress. The counts are computed, so XmlSerializer leaves them out.
    /// </summary>
    public class LevelPack
    {
        public string levelPackName;
        public List<Level> levels = new List<Level>();

        public int NumberOfLevels
        {
            get { return 64; }
        }

        /// <summary>
        /// At most three stars a level: AllStars and Perfect both count three.
        /// </summary>
        public int StarCount
        {
            get
            {
                int result = 0;
                foreach (var level in levels)
                    result += System.Math.Min(3, AchievementUtils.GetAchievementItemCount(level.levelAchievement.completionStatus));
                return result;
            }
        }

        public int WrenchCount
        {
            get { return levels.FindAll(level => level.levelAchievement.completionStatus == AchievementUtils.LevelCompletionStatus.Perfect).Count; }
        }

        public int CompletedLevelsCount
        {
            get { return levels.FindAll(level => level.IsComplete).Count; }
        }
    }
}
