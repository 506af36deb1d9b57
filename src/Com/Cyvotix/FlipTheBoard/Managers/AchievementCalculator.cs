/*
 * Chooses a level's achievement by trying four strategies in a fixed order: perfect, all stars,
 * two stars, one star. Each strategy gets the time limit and the play duration. Each is asked with
 * the move counts.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers.AchievementStrategies;
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers {
    public class AchievementCalculator {
        public LevelAchievement CalculateLevelAchievement(float perfectTimeLimit, float currentPlayDuration,
                                                                 int perfectCountMoves, int currentCountMoves) {
            var strategies = new List<AbstractStrategy>();
            strategies.Add(new PerfectStrategy(perfectTimeLimit, currentPlayDuration));
            strategies.Add(new AllStarsStrategy(perfectTimeLimit, currentPlayDuration));
            strategies.Add(new TwoStarsStrategy(perfectTimeLimit, currentPlayDuration));
            strategies.Add(new OneStarStrategy(perfectTimeLimit, currentPlayDuration));

            LevelAchievement result = null;

            // The first strategy to return a non-null result wins, so a level that meets several
            // criteria gets the achievement of the earliest one in the list.
            foreach (var strategy in strategies) {
                result = strategy.CalculateAchievement(perfectCountMoves, currentCountMoves);
                if (result != null) {
                    break;
                }
            }

            // If every strategy declines, the result falls back to no stars, so callers never
            // receive null.
            if (result == null) {
                result = new LevelAchievement(AchievementUtils.LevelCompletionStatus.NoStars);
            }

            return result;
        }
    }
}
