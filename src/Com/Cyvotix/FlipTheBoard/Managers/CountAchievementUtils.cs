/*
 * Sums star and wrench counts over a list of level packs with a plain loop; an empty list gives
 * zero.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    public static class CountAchievementUtils
    {
        public static int CalcTotalStarsCollected(List<LevelPack> levelPacks) {
            var result = 0;

            foreach (var levelPack in levelPacks) {
                result += levelPack.StarCount;
            }

            return result;
        }

		/// <summary>
		/// Same summation as the star total, reading each pack's wrench count instead.
		/// </summary>
		public static int CalcTotalWrenchesCollected(List<LevelPack> levelPacks) {
            var result = 0;

            foreach (var levelPack in levelPacks) {
                result += levelPack.WrenchCount;
            }

            return result;
        }
    }
}
