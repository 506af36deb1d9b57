/*
 * Maps each achievement and the leaderboard to the ID string used on a given build type, so
 * callers can fetch the ID for the platform a build targets. Twelve achievement tables and one
 * leaderboard table are filled once in the static constructor, each with the same four BuildTypes
 * keys. Each public getter reads exactly one achievement table, indexing it with the caller's
 * build type. AchievementsCreator reads all twelve achievement IDs through these getters in its
 * Awake. The AmazonAndroid and IOSProd values are the same strings that MoblieAchievementUtils
 * lists in AchievementIds and uses as keys for its titles and target amounts, so changing one of
 * them means changing it in both places.
 */
using Com.Cyvotix.FlipTheBoard.Static;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public static class AchIdsStorage {
        
        /// <summary>
        /// Holds the leaderboard ID for each build type. It is the only table not marked readonly,
        /// and it is filled in the same static constructor as the achievement tables.
        /// </summary>
        private static System.Collections.Generic.Dictionary<BuildTypes, string> _leaderboards;

        /// <summary>
        /// Each readonly table from here on holds one achievement's ID per build type. Readonly
        /// lets the reference be assigned only in the static constructor, which is where all of
        /// them are built.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _starCollectorBronze;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _starCollectorSilver;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _starCollectorGold;

        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _wrenchCollectorBronze;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _wrenchCollectorSilver;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _wrenchCollectorGold;

        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _cityExplorer;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _cityMaster;

        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _facExplorer;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _facMaster;

        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _labExplorer;
        private static readonly System.Collections.Generic.Dictionary<BuildTypes, string> _labMaster;

        /// <summary>
        /// The runtime runs this constructor once, before the first access to any static member, so
        /// every getter sees fully populated tables. Each table gets entries only for
        /// GooglePlayAndroid, OperaAndroid, AmazonAndroid and IOSProd. Supporting another build
        /// type means adding a line for it to every table, or the getters will throw for it.
        /// </summary>
        static AchIdsStorage()
        {
            //leaderboard
            _leaderboards = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            // The leaderboard is the only table whose AmazonAndroid and IOSProd values differ. In
            // every achievement table below, those two keys share one string, and
            // GooglePlayAndroid and OperaAndroid share another.
            _leaderboards[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_LEADERBOARD_ID";
            _leaderboards[BuildTypes.OperaAndroid]	= "YOUR_GPGS_LEADERBOARD_ID";
            _leaderboards[BuildTypes.AmazonAndroid] = "plumberbobleaderboardamazon";
            _leaderboards[BuildTypes.IOSProd] = "pbleaderboard001";

            //star_collector_bronze
            _starCollectorBronze = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _starCollectorBronze[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_STAR_COLLECTOR_BRONZE_ID";
            _starCollectorBronze[BuildTypes.OperaAndroid]	= "YOUR_GPGS_STAR_COLLECTOR_BRONZE_ID";
            _starCollectorBronze[BuildTypes.AmazonAndroid] = "star_collector_bronze";
            _starCollectorBronze[BuildTypes.IOSProd] = "star_collector_bronze";
            //star_collector_silver
            _starCollectorSilver = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _starCollectorSilver[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_STAR_COLLECTOR_SILVER_ID";
            _starCollectorSilver[BuildTypes.OperaAndroid]	= "YOUR_GPGS_STAR_COLLECTOR_SILVER_ID";
            _starCollectorSilver[BuildTypes.AmazonAndroid] = "star_collector_silver";
            _starCollectorSilver[BuildTypes.IOSProd] = "star_collector_silver";
            //star_collector_gold
            _starCollectorGold = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _starCollectorGold[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_STAR_COLLECTOR_GOLD_ID";
            _starCollectorGold[BuildTypes.OperaAndroid]	= "YOUR_GPGS_STAR_COLLECTOR_GOLD_ID";
            _starCollectorGold[BuildTypes.AmazonAndroid] = "star_collector_gold";
            _starCollectorGold[BuildTypes.IOSProd] = "star_collector_gold";
            
            //wrench_collector_bronze
            _wrenchCollectorBronze = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _wrenchCollectorBronze[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_WRENCH_COLLECTOR_BRONZE_ID";
            _wrenchCollectorBronze[BuildTypes.OperaAndroid]	= "YOUR_GPGS_WRENCH_COLLECTOR_BRONZE_ID";
            _wrenchCollectorBronze[BuildTypes.AmazonAndroid] = "wrench_collector_bronze";
            _wrenchCollectorBronze[BuildTypes.IOSProd] = "wrench_collector_bronze";
            //wrench_collector_silver
            _wrenchCollectorSilver = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _wrenchCollectorSilver[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_WRENCH_COLLECTOR_SILVER_ID";
            _wrenchCollectorSilver[BuildTypes.OperaAndroid]	= "YOUR_GPGS_WRENCH_COLLECTOR_SILVER_ID";
            _wrenchCollectorSilver[BuildTypes.AmazonAndroid] = "wrench_collector_silver";
            _wrenchCollectorSilver[BuildTypes.IOSProd] = "wrench_collector_silver";
            //wrench_collector_gold
            _wrenchCollectorGold = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _wrenchCollectorGold[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_WRENCH_COLLECTOR_GOLD_ID";
            _wrenchCollectorGold[BuildTypes.OperaAndroid]	= "YOUR_GPGS_WRENCH_COLLECTOR_GOLD_ID";
            _wrenchCollectorGold[BuildTypes.AmazonAndroid] = "wrench_collector_gold";
            _wrenchCollectorGold[BuildTypes.IOSProd] = "wrench_collector_gold";

            //city_complete
            _cityExplorer = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            // AchievementsCreator pairs the Explorer tables with a pack's completed-level count
            // and the Master tables with its wrench count.
            _cityExplorer[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_CITY_COMPLETE_ID";
            _cityExplorer[BuildTypes.OperaAndroid]	= "YOUR_GPGS_CITY_COMPLETE_ID";
            _cityExplorer[BuildTypes.AmazonAndroid] = "city_complete";
            _cityExplorer[BuildTypes.IOSProd] = "city_complete";
            //city_complete_perfect
            _cityMaster = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _cityMaster[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_CITY_COMPLETE_PERFECT_ID";
            _cityMaster[BuildTypes.OperaAndroid]	= "YOUR_GPGS_CITY_COMPLETE_PERFECT_ID";
            _cityMaster[BuildTypes.AmazonAndroid] = "city_complete_perfect";
            _cityMaster[BuildTypes.IOSProd] = "city_complete_perfect";
            
            //factory_complete
            _facExplorer = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _facExplorer[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_FACTORY_COMPLETE_ID";
            _facExplorer[BuildTypes.OperaAndroid]	= "YOUR_GPGS_FACTORY_COMPLETE_ID";
            _facExplorer[BuildTypes.AmazonAndroid] = "factory_complete";
            _facExplorer[BuildTypes.IOSProd] = "factory_complete";
            //factory_complete_perfect
            _facMaster = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _facMaster[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_FACTORY_COMPLETE_PERFECT_ID";
            _facMaster[BuildTypes.OperaAndroid]	= "YOUR_GPGS_FACTORY_COMPLETE_PERFECT_ID";
            _facMaster[BuildTypes.AmazonAndroid] = "factory_complete_perfect";
            _facMaster[BuildTypes.IOSProd] = "factory_complete_perfect";
            
            //laboratory_complete
            _labExplorer = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _labExplorer[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_LABORATORY_COMPLETE_ID";
            _labExplorer[BuildTypes.OperaAndroid]	= "YOUR_GPGS_LABORATORY_COMPLETE_ID";
            _labExplorer[BuildTypes.AmazonAndroid] = "laboratory_complete";
            _labExplorer[BuildTypes.IOSProd] = "laboratory_complete";
            //laboratory_complete_perfect
            _labMaster = new System.Collections.Generic.Dictionary<BuildTypes, string>();
            _labMaster[BuildTypes.GooglePlayAndroid] = "YOUR_GPGS_LABORATORY_COMPLETE_PERFECT_ID";
            _labMaster[BuildTypes.OperaAndroid]	= "YOUR_GPGS_LABORATORY_COMPLETE_PERFECT_ID";
            _labMaster[BuildTypes.AmazonAndroid] = "laboratory_complete_perfect";
            _labMaster[BuildTypes.IOSProd] = "laboratory_complete_perfect";

        }

        /// <summary>
        /// Indexes the table directly, so a build type without an entry throws KeyNotFoundException
        /// instead of returning null; every getter below behaves the same way. Example:
        /// GetStarBronze(BuildTypes.AmazonAndroid) returns "star_collector_bronze", while the
        /// GooglePlayAndroid call returns the GooglePlayAndroid string set above.
        /// </summary>
        public static string GetStarBronze(BuildTypes buildType)
        {
            return _starCollectorBronze[buildType];
        }

        public static string GetStarSilver(BuildTypes buildType)
        {
            return _starCollectorSilver[buildType];
        }

        public static string GetStarGold(BuildTypes buildType)
        {
            return _starCollectorGold[buildType];
        }

        public static string GetWrenchBronze(BuildTypes buildType)
        {
            return _wrenchCollectorBronze[buildType];
        }

        public static string GetWrenchSilver(BuildTypes buildType)
        {
            return _wrenchCollectorSilver[buildType];
        }

        public static string GetWrenchGold(BuildTypes buildType)
        {
            return _wrenchCollectorGold[buildType];
        }

        /// <summary>
        /// The City getters read _cityExplorer and _cityMaster, which hold the city_complete and
        /// city_complete_perfect IDs respectively. The Fac and Lab getters follow the same pattern
        /// for factory and laboratory.
        /// </summary>
        public static string GetCityExplorer(BuildTypes buildType)
        {
            return _cityExplorer[buildType];
        }

        public static string GetCityMaster(BuildTypes buildType)
        {
            return _cityMaster[buildType];
        }

        public static string GetFacExplorer(BuildTypes buildType)
        {
            return _facExplorer[buildType];
        }

        public static string GetFacMaster(BuildTypes buildType)
        {
            return _facMaster[buildType];
        }

        public static string GetLabExplorer(BuildTypes buildType)
        {
            return _labExplorer[buildType];
        }

        /// <summary>
        /// Last of the twelve achievement getters. Like the others, it returns the string held in
        /// its static table, the same string on every call for a given build type.
        /// </summary>
        public static string GetLabMaster(BuildTypes buildType)
        {
            return _labMaster[buildType];
        }


    }
}
