using System.Collections.Generic;

namespace Com.Cyvotix.FlipTheBoard.PersistantStorage
{
	/// <summary>
	/// Game Center achievement progress kept on disk (gc.xml), one progress value per id.
	/// </summary>
	public class GameCenterAchievementsHolder
	{
		public List<string> achievementIds;
		public List<float> achievementProgress;
	}
}
