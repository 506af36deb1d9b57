/*
 * Grades a finish OneStar when the moves are at most double the perfect count, with no time test.
 * Otherwise it returns the inherited _result unchanged.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies {
    /// <summary>
    /// At most twice the perfect move count.
    /// </summary>
    public class OneStarStrategy : AbstractStrategy {
        public OneStarStrategy(float perfectTimeLimit, float currentPlayDuration)
            : base(perfectTimeLimit, currentPlayDuration) {
        }

        public override LevelAchievement CalculateAchievement(int perfectCountMoves, int currentCountMoves) {
            // With 8 perfect moves, up to 16 moves gives OneStar, and 17 leaves _result as it was.
            if (currentCountMoves <= 2 * perfectCountMoves) {
                _result = new LevelAchievement(AchievementUtils.LevelCompletionStatus.OneStar);
            }
            return _result;
        }
    }
}
