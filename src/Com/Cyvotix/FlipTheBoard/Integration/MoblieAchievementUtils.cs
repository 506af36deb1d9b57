/*
 * Holds the achievement rules shared by the integration code: the target counts for star and
 * wrench achievements, display titles keyed by achievement ID, and the points table for the
 * leaderboard score. The static constructor creates the three dictionaries and then fills them,
 * and the lookups only read them afterwards. CalculatePacksLeaderBoardScore sums per-pack scores
 * from each level's completion status, and ToDictionary indexes packs by name for
 * AchievementsCreator.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;
using static Com.Cyvotix.FlipTheBoard.Model.AchievementUtils;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public static class MoblieAchievementUtils
    {
        /// <summary>
        /// PlayGamesAchievementController reports this value for every achievement it submits,
        /// since it only submits completed ones.
        /// </summary>
        public const float AchievementCompletePercent = 100.0f;

        //Nymber of items for the achievements
        public const int NumberOfStarsToGetBronze = 25;
        public const int NumberOfStarsToGetSilver = 200;
        public const int NumberOfStarsToGetGold = 500;

        public const int NumberOfWrenchesToGetBronze = 5;
        public const int NumberOfWrenchesToGetSilver = 50;
        public const int NumberOfWrenchesToGetGold = 150;

        //Leader board points system values, rewards are given incrementally based on stars.
        //A single star gets 1 point, 2 stars 2 points etc plus a bonus is given for perfect level
        private const int PointsForOneStar = 1;
        private const int PointsForTwoStars = 2;
        private const int PointsForAllStar = 3;
        private const int PointsForPerfect = 4;

		/// <summary>
		/// Only the six star and wrench IDs get an entry here; the pack achievements have no target
		/// amount in this table.
		/// </summary>
		private static readonly IDictionary<string, int> _amountsToCollect;
        private readonly static IDictionary<string, string> _achievementTitles;
        private readonly static IDictionary<LevelCompletionStatus, int> _scoreDictionary;

		/// <summary>
		/// The dictionaries must be created before the populate calls, because those calls write
		/// straight into them.
		/// </summary>
		static MoblieAchievementUtils()
		{
            _amountsToCollect = new Dictionary<string, int>();
            _achievementTitles = new Dictionary<string, string>();
            _scoreDictionary = new Dictionary<LevelCompletionStatus, int>();

            PopulateCollectableAmountsDictionary();
            InitAchievementTitlesDictionary();
            InitScoreDictionary();
		}

        /// <summary>
        /// Builds a new list on each read, so callers may change the returned list without
        /// affecting later reads. The twelve IDs match the AmazonAndroid and IOSProd values in
        /// AchIdsStorage.
        /// </summary>
        public static List<string> AchievementIds
	    {
            get
            {
                var ids = new List<string>();
                ids.Add("star_collector_bronze");
                ids.Add("star_collector_silver");
                ids.Add("star_collector_gold");
                ids.Add("wrench_collector_bronze");
                ids.Add("wrench_collector_silver");
                ids.Add("wrench_collector_gold");
                ids.Add("city_complete");
                ids.Add("city_complete_perfect");
                ids.Add("factory_complete");
                ids.Add("factory_complete_perfect");
                ids.Add("laboratory_complete");
                ids.Add("laboratory_complete_perfect");
                return ids;
            }
		}

        private static void PopulateCollectableAmountsDictionary()
        {
            _amountsToCollect["star_collector_bronze"] = NumberOfStarsToGetBronze;
            _amountsToCollect["star_collector_silver"] = NumberOfStarsToGetSilver;
            _amountsToCollect["star_collector_gold"] = NumberOfStarsToGetGold;

            _amountsToCollect["wrench_collector_bronze"] = NumberOfWrenchesToGetBronze;
            _amountsToCollect["wrench_collector_silver"] = NumberOfWrenchesToGetSilver;
            _amountsToCollect["wrench_collector_gold"] = NumberOfWrenchesToGetGold; 
        }

        private static void InitAchievementTitlesDictionary()
        {
            _achievementTitles["star_collector_bronze"] = "Star Collector Bronze";
            _achievementTitles["star_collector_silver"] = "Star Collector Silver";
            _achievementTitles["star_collector_gold"] = "Star Collector Gold";

            _achievementTitles["wrench_collector_bronze"] = "Wrench Collector Bronze";
            _achievementTitles["wrench_collector_silver"] = "Wrench Collector Silver";
            _achievementTitles["wrench_collector_gold"] = "Wrench Collector Gold";

            _achievementTitles["city_complete"] = "City Explorer";
            _achievementTitles["city_complete_perfect"] = "City Master";

            _achievementTitles["factory_complete"] = "Factory Explorer";
            _achievementTitles["factory_complete_perfect"] = "Factory Master";

            _achievementTitles["laboratory_complete"] = "Laboratory Explorer";
            _achievementTitles["laboratory_complete_perfect"] = "Laboratory Master";
        }

        private static void InitScoreDictionary()
        {
            _scoreDictionary[LevelCompletionStatus.OneStar] = PointsForOneStar;
            _scoreDictionary[LevelCompletionStatus.TwoStars] = PointsForTwoStars;
            _scoreDictionary[LevelCompletionStatus.AllStars] = PointsForAllStar;
            _scoreDictionary[LevelCompletionStatus.Perfect] = PointsForPerfect;
        }

        public static string GetAchivementTitle(string id)
        {
            // Throws KeyNotFoundException for any ID not among the twelve titles.
            return _achievementTitles[id];
        }

        /// <summary>
        /// Checks first, so an unknown ID raises InvalidOperationException with a message instead
        /// of KeyNotFoundException; this includes the six city, factory and laboratory IDs.
        /// Example: "wrench_collector_silver" returns 50.
        /// </summary>
        public static int GetAmountToComplete(string achievementId)
	    {
	        if(!_amountsToCollect.ContainsKey(achievementId))
	        {
                throw new System.InvalidOperationException("This achievement id progress is not found");
	        }

            return _amountsToCollect[achievementId];
	    }

        /// <summary>
        /// Registers the IDs one call at a time with GameCenterManager, in the same order they
        /// appear in AchievementIds.
        /// </summary>
        public static void RegisterGameCenterAchievements()
        {
            GameCenterManager.registerAchievement("star_collector_bronze");
            GameCenterManager.registerAchievement("star_collector_silver");
            GameCenterManager.registerAchievement("star_collector_gold");
            GameCenterManager.registerAchievement("wrench_collector_bronze");
            GameCenterManager.registerAchievement("wrench_collector_silver");
            GameCenterManager.registerAchievement("wrench_collector_gold");
            GameCenterManager.registerAchievement("city_complete");
            GameCenterManager.registerAchievement("city_complete_perfect");
            GameCenterManager.registerAchievement("factory_complete");
            GameCenterManager.registerAchievement("factory_complete_perfect");
        }

        public static int CalculatePacksLeaderBoardScore(List<LevelPack> packs)
        {
            // Adds up the pack scores; an empty list gives 0.
            var score = 0;
            foreach (var pack in packs)
            {
                score += CalculatePackScore(pack);
            }

            return score;
        }

        /// <summary>
        /// Scores only the unbroken run of completed levels from the start of the pack. The loop
        /// returns at the first incomplete level, so later completed levels add nothing. Example:
        /// Perfect, TwoStars, incomplete, AllStars scores 4 + 2 = 6.
        /// </summary>
        private static int CalculatePackScore(LevelPack pack)
        {
            var score = 0;
            foreach (var level in pack.levels)
            {
                // Don't count level unless it's beaten
                if (!level.IsComplete)
                {
                    return score;
                }
                score += GetScoreForStatus(level.levelAchievement.completionStatus);
            }
            return score;
        }

        /// <summary>
        /// A completion status outside the four scored ones contributes 0 rather than throwing.
        /// </summary>
        private static int GetScoreForStatus(LevelCompletionStatus completionStatus)
        {
            if (!_scoreDictionary.ContainsKey(completionStatus))
            {
                return 0;
            }
            return _scoreDictionary[completionStatus];
        }

        public static Dictionary<string, LevelPack> ToDictionary(List<LevelPack> levelPacks)
        {
            var dictionary = new Dictionary<string, LevelPack>();
            foreach (var levelPack in levelPacks)
            {
                // A later pack with the same name replaces the earlier one, so the last one wins.
                dictionary[levelPack.levelPackName] = levelPack;
            }

            return dictionary;
        }
    }
}
