/*
 * Base for achievement strategies: it keeps the perfect time limit and the play duration, and each
 * subclass turns move counts into an achievement. A subclass returns null when its criteria fail,
 * and the calculator then tries the next strategy.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies {
    public abstract class AbstractStrategy {
        float _perfectTimeLimit;
        float _currentPlayDurationn;
        protected LevelAchievement _result;

        protected AbstractStrategy(float perfectTimeLimit, float currentPlayDuration) {
            _perfectTimeLimit = perfectTimeLimit;
            _currentPlayDurationn = currentPlayDuration;
        }

        public abstract LevelAchievement CalculateAchievement(int perfectCountMoves, int currentCountMoves);

        protected bool IsCompleteInTime() {
            // Strictly less than, so finishing exactly at the limit does not count as in time.
            return _currentPlayDurationn < _perfectTimeLimit;
        }
    }
}
