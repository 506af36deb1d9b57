/*
 * Maps a cell id to a board element model of the current game level, reading the front or the rear
 * grid by side. Ids run row by row. The rear grid is read with its column mirrored, so one id
 * names the same board cell from both faces.
 */
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Utilities
{
    public static class ElementRetriever
    {
        public static BoardElementModel GetBoardElementById(int elementId, BoardSides side)
        {
            BoardElementModel result;

            if (side == BoardSides.Front)
            {
                result = GetFrontElementById(elementId);
            }
            else
            {
                result = GetRearElementById(elementId);
            }

            return result;
        }

        private static BoardElementModel GetFrontElementById(int elementId)
        {
            Debug.Log("Retrieving FRONT element, id is: " + elementId);

            var level = GameManager.Instance.CurrentGameLevel;
            // Row-major layout: with BoardSize 5, id 12 gives row 2, column 2.
            var row = elementId / level.BoardSize;
            var col = elementId % level.BoardSize;

            Debug.Log("Row: " + row + ", Column: " + col);

            var result = level.FrontElements[row, col];
            // The logged Id comes from the stored model, so it can be checked against the
            // requested id.
            Debug.Log("Retrieved FRONT element, id is: " + result.Id);

            return result;
        }

        private static BoardElementModel GetRearElementById(int elementId)
        {
            Debug.Log("Retrieving REAR element, id is: " + elementId);

            var level = GameManager.Instance.CurrentGameLevel;
            var row = elementId / level.BoardSize;
            // Mirrored column: with BoardSize 5, id 12 maps to rear column 5 - 1 - 2 = 2, and id
            // 10 maps to column 4.
            var col = level.BoardSize - 1 - (elementId % level.BoardSize);

            Debug.Log("Row: " + row + ", Column: " + col);

            var result = level.RearElements[row, col];
            Debug.Log("Retrieved REAR element, id is: " + result.Id);

            return result;
        }
    }
}
