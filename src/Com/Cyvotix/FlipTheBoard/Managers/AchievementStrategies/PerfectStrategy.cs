/*
 * Grades a finish Perfect only when the level was done in time and within the perfect move count.
 * Otherwise it returns the inherited _result unchanged.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies {
    /// <summary>
    /// In time and within the perfect move count.
    /// </summary>
    public class PerfectStrategy : AbstractStrategy {
        public PerfectStrategy(float perfectTimeLimit, float currentPlayDuration)
            : base(perfectTimeLimit, currentPlayDuration) {
        }

        public override LevelAchievement CalculateAchievement(int perfectCountMoves, int currentCountMoves) {
            // Both tests must hold: finishing in time with one move too many does not give
            // Perfect.
            if (IsCompleteInTime() && currentCountMoves <= perfectCountMoves) {
                _result = new LevelAchievement(AchievementUtils.LevelCompletionStatus.Perfect);
            }
            return _result;
        }
    }
}
