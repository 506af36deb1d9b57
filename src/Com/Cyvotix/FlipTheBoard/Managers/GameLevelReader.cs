using System;
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Managers {
    /// <summary>
    /// Reads a level from Resources. First line "size perfectSeconds", then size lines of the front
    /// and size lines of the rear; each cell is two digits: the ElementTypes and BubbleColors values.
    /// </summary>
    public static class GameLevelReader {
        public static GameLevelModel ReadGameLevelModel(string path) {
            var textAsset = (TextAsset) Resources.Load(path);
            var lines = textAsset.text.Split(new[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
            var header = lines[0].Split(' ');
            var size = int.Parse(header[0]);

            var level = new GameLevelModel();
            level.LevelIndex = int.Parse(path.Substring(path.LastIndexOf('/') + 1));
            level.BoardSize = size;
            level.PerfectTimeToCompleteInSeconds = int.Parse(header[1]);
            level.FrontElements = ReadSide(lines, 1, size, false);
            level.RearElements = ReadSide(lines, 1 + size, size, true);
            return level;
        }

        /// <summary>
        /// The rear is stored as seen from behind, so its ids run from right to left.
        /// </summary>
        static BoardElementModel[,] ReadSide(string[] lines, int firstLine, int size, bool isRear) {
            var elements = new BoardElementModel[size, size];
            for (int row = 0; row < size; row++) {
                var cells = lines[firstLine + row].Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                for (int col = 0; col < size; col++) {
                    var cell = int.Parse(cells[col]);
                    elements[row, col] = new BoardElementModel {
                        Id = row * size + (isRear ? size - 1 - col : col),
                        Type = (ElementTypes) (cell / 10),
                        Color = (BubbleColors) (cell % 10)
                    };
                }
            }
            return elements;
        }
    }
}
