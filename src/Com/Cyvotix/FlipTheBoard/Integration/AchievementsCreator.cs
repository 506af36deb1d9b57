/*
 * Turns saved level-pack progress into the list of MobileReward objects that an achievement
 * controller submits, one per achievement. Awake looks up the current build's achievement IDs once
 * and caches them in fields. CreateAchievements then counts stars and wrenches across all packs,
 * plus completion per pack, and pairs each count with its ID and threshold.
 * ExternalAchievementManager calls CreateAchievements only when the build has game-center
 * integration, which is also the only case in which Awake fills the ID fields.
 */
using System.Collections.Generic;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.Managers;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    /// <summary>
    /// This class creates MobileReward objects to be used by external achievement controllers.
    /// It calculates Star, Wrench and LevelPack achievements
    /// </summary>
    public class AchievementsCreator : MonoBehaviour {

        private string _starBronzeId;
        private string _starSilverId;
        private string _starGoldId;

        private string _wrenchBronzeId;
        private string _wrenchSilverId;
        private string _wrenchGoldId;

        private string _cityComplete;
        private string _cityCompletePerfect;
        private string _factoryComplete;
        private string _factoryCompletePerfect;
        private string _labComplete;
        private string _labCompletePerfect;

        private BuildTypes _buildType;

        private void Awake()
        {
            // The build type is stored before the integration check, so it is set even when the ID
            // lookup is skipped.
            _buildType = BuildManager.Instance.BuildType;

            // Without integration, Awake returns here and every ID field stays null. Rewards built
            // afterwards would carry null IDs, which the shown caller avoids by checking the same
            // flag first.
            if(!BuildManager.Instance.HasGameCenterIntegration)
			{
				return;
			}

            _starBronzeId = AchIdsStorage.GetStarBronze(_buildType);
            _starSilverId = AchIdsStorage.GetStarSilver(_buildType);
            _starGoldId = AchIdsStorage.GetStarGold(_buildType);

            _wrenchBronzeId = AchIdsStorage.GetWrenchBronze(_buildType);
            _wrenchSilverId = AchIdsStorage.GetWrenchSilver(_buildType);
            _wrenchGoldId = AchIdsStorage.GetWrenchGold(_buildType);

            _cityComplete = AchIdsStorage.GetCityExplorer(_buildType);
            _cityCompletePerfect = AchIdsStorage.GetCityMaster(_buildType);
            _factoryComplete = AchIdsStorage.GetFacExplorer(_buildType);
            _factoryCompletePerfect = AchIdsStorage.GetFacMaster(_buildType);
            _labComplete = AchIdsStorage.GetLabExplorer(_buildType);
            _labCompletePerfect = AchIdsStorage.GetLabMaster(_buildType);
        }

        public List<MobileReward> CreateAchievements(List<LevelPack> levelPacks)
        {
            // The result always has twelve rewards in a fixed order: star bronze, silver and gold;
            // wrench bronze, silver and gold; then the City, Factory and Laboratory explorers;
            // then the three masters.
            var list = new List<MobileReward>();

            //Get star achievements
            list.AddRange(GetStarAchievements(levelPacks));

            //Get wrench achievements
            list.AddRange(GetWrenchAchievements(levelPacks));

            //Get levelPack achievements
            var packsDictionary = MoblieAchievementUtils.ToDictionary(levelPacks);
            list.AddRange(GetLevelPackAchievements(packsDictionary));

            return list;
        }

        /// <summary>
        /// Returns the three star awards - bronze, silver and gold
        /// </summary>
        /// <param name="levelPacks"></param>
        /// <returns></returns>
        private List<MobileReward> GetStarAchievements(List<LevelPack> levelPacks)
        {
            // All three rewards are built with the same collected total and a different threshold.
            // For example, with 230 stars they carry 230 against 25, 200 and 500 respectively.
            var numStars = CountAchievementUtils.CalcTotalStarsCollected(levelPacks);
            var starsBronze = new MobileReward(_starBronzeId, MoblieAchievementUtils.NumberOfStarsToGetBronze, numStars);
            var starsSilver = new MobileReward(_starSilverId, MoblieAchievementUtils.NumberOfStarsToGetSilver, numStars);
            var starsGold = new MobileReward(_starGoldId, MoblieAchievementUtils.NumberOfStarsToGetGold, numStars);

            var list = new List<MobileReward>();
            list.Add(starsBronze);
            list.Add(starsSilver);
            list.Add(starsGold);

            return list;
        }

        /// <summary>
        /// Returns the three wench awards - bronze, silver and gold
        /// </summary>
        /// <param name="levelPacks"></param>
        /// <returns></returns>
        private List<MobileReward> GetWrenchAchievements(List<LevelPack> levelPacks)
        {
            // Same pattern for wrenches, using the thresholds 5, 50 and 150 from
            // MoblieAchievementUtils.
            var numWrench = CountAchievementUtils.CalcTotalWrenchesCollected(levelPacks);
            var wrenchBronze = new MobileReward(_wrenchBronzeId, MoblieAchievementUtils.NumberOfWrenchesToGetBronze, numWrench);
            var wrenchSilver = new MobileReward(_wrenchSilverId, MoblieAchievementUtils.NumberOfWrenchesToGetSilver, numWrench);
            var wrenchGold = new MobileReward(_wrenchGoldId, MoblieAchievementUtils.NumberOfWrenchesToGetGold, numWrench);

            var list = new List<MobileReward>();
            list.Add(wrenchBronze);
            list.Add(wrenchSilver);
            list.Add(wrenchGold);
            return list;
        }

        private List<MobileReward> GetLevelPackAchievements(IDictionary<string, LevelPack> levelPacks)
        {
            // The packs are looked up by the exact names "City", "Factory" and "Laboratory". If
            // any of them is absent from the saved progress, the indexer throws
            // KeyNotFoundException and no rewards are produced.
            var cityPack = levelPacks["City"];
            var facPack = levelPacks["Factory"];
            var labPack = levelPacks["Laboratory"];

            // Explorer rewards measure completed levels against the pack's level count, so a pack
            // with 20 levels and 12 completed gives 12 against 20.
            var cityExplorer = new MobileReward(_cityComplete, cityPack.NumberOfLevels, cityPack.CompletedLevelsCount);
            var facExplorer = new MobileReward(_factoryComplete, facPack.NumberOfLevels, facPack.CompletedLevelsCount);
            var labExplorer = new MobileReward(_labComplete, labPack.NumberOfLevels, labPack.CompletedLevelsCount);

            // Master rewards use the pack's WrenchCount as the progress value against
            // NumberOfLevels, so for that 20-level pack the progress counts wrenches, not
            // completed levels.
            var cityMaster = new MobileReward(_cityCompletePerfect, cityPack.NumberOfLevels, cityPack.WrenchCount);
            var facMaster = new MobileReward(_factoryCompletePerfect, facPack.NumberOfLevels, facPack.WrenchCount);
            var labMaster = new MobileReward(_labCompletePerfect, labPack.NumberOfLevels, labPack.WrenchCount);

            var list = new List<MobileReward>();
            list.Add(cityExplorer);
            list.Add(facExplorer);
            list.Add(labExplorer);
            list.Add(cityMaster);
            list.Add(facMaster);
            list.Add(labMaster);

            return list;
        }
    }
}
