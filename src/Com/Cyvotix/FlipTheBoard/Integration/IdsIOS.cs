/*
 * iOS identifiers: one leaderboard and twelve achievements, tiered bronze, silver and gold for
 * stars and wrenches, plus plain or perfect completion for three areas.
 */
namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public static class IdsIOS
    {
        public const string LeaderBoardId = "pbleaderboard001";

        public const string StarsCollectorBronzeId = "star_collector_bronze";
        public const string StarsCollectorSilverId = "star_collector_silver";
        public const string StarsCollectorGoldId = "star_collector_gold";

        public const string WrenchCollectorBronzeId = "wrench_collector_bronze";
        public const string WrenchCollectorSilverId = "wrench_collector_silver";
        public const string WrenchCollectorGoldId = "wrench_collector_gold";

        /// <summary>
        /// Each completion pair differs only by the _perfect suffix; the values spell out
        /// laboratory where member names use Lab.
        /// </summary>
        public const string CityCompleteId = "city_complete";
        public const string CityCompletePerfectId = "city_complete_perfect";

        public const string FactoryCompleteId = "factory_complete";
        public const string FactoryCompletePerfectId = "factory_complete_perfect";

        public const string LabCompleteId = "laboratory_complete";
        public const string LabCompletePerfectId = "laboratory_complete_perfect";
    }
}
