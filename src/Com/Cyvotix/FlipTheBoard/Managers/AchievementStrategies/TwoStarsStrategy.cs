/*
 * Grades a finish TwoStars when the level was done in time, whatever the move count. Otherwise it
 * returns the inherited _result unchanged.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies {
    /// <summary>
    /// In time, whatever the move count.
    /// </summary>
    public class TwoStarsStrategy : AbstractStrategy {
        public TwoStarsStrategy(float perfectTimeLimit, float currentPlayDuration)
            : base(perfectTimeLimit, currentPlayDuration) {
        }

        public override LevelAchievement CalculateAchievement(int perfectCountMoves, int currentCountMoves) {
            // Neither move count is read here; only the inherited time test decides.
            if (IsCompleteInTime()) {
                _result = new LevelAchievement(AchievementUtils.LevelCompletionStatus.TwoStars);
            }
            return _result;
        }
    }
}
