/*
 * Holds a fixed snapshot of progress toward one reward: an id, the item count the reward needs and
 * the count collected so far, reported as a completion flag or a percentage.
 */
namespace Com.Cyvotix.FlipTheBoard.Integration {
    public class MobileReward {
        readonly string _id;
        readonly int _itemsToGetRewardCount;
        readonly int _currentItemsCollectedAmount;

        public MobileReward(string id, int countToGetReward, int amountOfItemsCollected) {
            _id = id;
            _itemsToGetRewardCount = countToGetReward;
            _currentItemsCollectedAmount = amountOfItemsCollected;
        }

        public int CurrentItemsCollectedAmount {
            get { return _currentItemsCollectedAmount; }
        }

        public string Id {
            get { return _id; }
        }

        /// <summary>
        /// A target of zero counts as complete for any non-negative count, so the division below is
        /// not reached then. Otherwise, 3 of 4 items gives 3f / 4 * 100 = 75.
        /// </summary>
        public float CalculatePercentageProgress() {
            if (IsComplete()) {
                return MoblieAchievementUtils.AchievementCompletePercent;
            }

            // The float cast must come before the divide; integer division would give 0 for every
            // partial count.
            var percents = (float) _currentItemsCollectedAmount / _itemsToGetRewardCount;
            return percents * 100;
        }

        public bool IsComplete() {
            return _currentItemsCollectedAmount >= _itemsToGetRewardCount;
        }
    }
}
