/*
 * Holds one level's grade. The empty constructor leaves it at Locked, the enum's first value, and
 * ToString shows the grade's name.
 */
namespace Com.Cyvotix.FlipTheBoard.Model
{
    public class LevelAchievement
    {
        public AchievementUtils.LevelCompletionStatus completionStatus;

        public LevelAchievement()
        {
        }

        public LevelAchievement(AchievementUtils.LevelCompletionStatus status)
        {
            completionStatus = status;
        }

        public override string ToString()
        {
            return "LevelAchievement: " + completionStatus;
        }
    }
}
