namespace Com.Cyvotix.FlipTheBoard.Model
{
    public static class AchievementUtils
    {
        /// <summary>
        /// Ordered from worst to best: saved progress compares these values and only ever rises.
        /// </summary>
        public enum LevelCompletionStatus
        {
            Locked,
            Unlocked,
            NoStars,
            OneStar,
            TwoStars,
            AllStars,
            Perfect
        }

        /// <summary>
        /// Stars shown for a grade; Perfect gives a fourth item, the super badge.
        /// </summary>
        public static int GetAchievementItemCount(LevelCompletionStatus status)
        {
            return status < LevelCompletionStatus.NoStars ? 0 : status - LevelCompletionStatus.NoStars;
        }
    }
}
