/*
 * Grades a finish AllStars when the move count is within the perfect count, whatever the time.
 * Otherwise it returns the inherited _result unchanged.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies {
    /// <summary>
    /// Within the perfect move count, whatever the time.
    /// </summary>
    public class AllStarsStrategy : AbstractStrategy {
        public AllStarsStrategy(float perfectTimeLimit, float currentPlayDuration)
            : base(perfectTimeLimit, currentPlayDuration) {
        }

        public override LevelAchievement CalculateAchievement(int perfectCountMoves, int currentCountMoves) {
            // Equal counts pass: with 10 perfect moves, 10 moves gives AllStars, and 11 leaves
            // _result as it was.
            if (currentCountMoves <= perfectCountMoves) {
                _result = new LevelAchievement(AchievementUtils.LevelCompletionStatus.AllStars);
            }
            return _result;
        }
    }
}
