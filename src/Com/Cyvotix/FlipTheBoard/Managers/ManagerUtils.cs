/*
 * Helpers that read shared game state. One builds a level's Resources path from the pack UIManager
 * currently holds. The other counts colours whose saved move reaches its twin.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.Utilities;

namespace Com.Cyvotix.FlipTheBoard.Managers
{
    public static class ManagerUtils
    {
        public static string ConstructPathToCurrentLevelPackLevel(int index)
        {
            // Pack Factory with index 5 gives "Levels/Factory/5"; GameLevelReader reads the text
            // after the last slash back as the level index.
            return "Levels/" + UIManager.Instance.CurrentLevelPackName + "/" + index;
        }

        /// <summary>
        /// Colours with a saved pipe joined to its twin.
        /// </summary>
        public static int GetNumberOfCompletePairs()
        {
            // A set counts each colour once, even when both hydrants of a pair find a connected
            // move.
            var joinedColors = new HashSet<BubbleColors>();
            foreach (var hydrant in FindUtils.FindAllHydrantsApplied())
            {
                MoveSequence move;
                if (MoveStorage.Instance.RetrieveMoveWithElement(hydrant, out move) && move.IsConnected())
                {
                    joinedColors.Add(hydrant.color);
                }
            }
            return joinedColors.Count;
        }
    }
}
