/*
 * Google Play identifier set, with the same thirteen member names as the Amazon and iOS classes:
 * one leaderboard and twelve achievements.
 */
namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public static class IdsGooglePlay
    {
        /// <summary>
        /// Unlike the other two sets, each value here is the member's name in upper case with words
        /// split by underscores and prefixed GOOGLE_PLAY.
        /// </summary>
        public const string LeaderBoardId = "GOOGLE_PLAY_LEADERBOARD_ID";

        public const string StarsCollectorBronzeId = "GOOGLE_PLAY_STARS_COLLECTOR_BRONZE_ID";
        public const string StarsCollectorSilverId = "GOOGLE_PLAY_STARS_COLLECTOR_SILVER_ID";
        public const string StarsCollectorGoldId = "GOOGLE_PLAY_STARS_COLLECTOR_GOLD_ID";

        public const string WrenchCollectorBronzeId = "GOOGLE_PLAY_WRENCH_COLLECTOR_BRONZE_ID";
        public const string WrenchCollectorSilverId = "GOOGLE_PLAY_WRENCH_COLLECTOR_SILVER_ID";
        public const string WrenchCollectorGoldId = "GOOGLE_PLAY_WRENCH_COLLECTOR_GOLD_ID";

        public const string CityCompleteId = "GOOGLE_PLAY_CITY_COMPLETE_ID";
        public const string CityCompletePerfectId = "GOOGLE_PLAY_CITY_COMPLETE_PERFECT_ID";

        public const string FactoryCompleteId = "GOOGLE_PLAY_FACTORY_COMPLETE_ID";
        public const string FactoryCompletePerfectId = "GOOGLE_PLAY_FACTORY_COMPLETE_PERFECT_ID";

        public const string LabCompleteId = "GOOGLE_PLAY_LAB_COMPLETE_ID";
        public const string LabCompletePerfectId = "GOOGLE_PLAY_LAB_COMPLETE_PERFECT_ID";
    }
}
