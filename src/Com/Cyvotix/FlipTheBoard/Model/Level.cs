/*
 * Saved progress of one level: its index and achievement. IsComplete holds from NoStars up, so
 * Locked and Unlocked levels count as not complete.
 */
namespace Com.Cyvotix.FlipTheBoard.Model
{
    public class Level
    {
        public int index;
        public LevelAchievement levelAchievement;

        public Level()
        {
        }

        public Level(int index, LevelAchievement levelAchievement)
        {
            this.index = index;
            this.levelAchievement = levelAchievement;
        }

        public bool IsComplete
        {
            get { return levelAchievement.completionStatus >= AchievementUtils.LevelCompletionStatus.NoStars; }
        }
    }
}
