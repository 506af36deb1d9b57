namespace Com.Cyvotix.FlipTheBoard.Model
{
    /// <summary>
    /// One level as read from its file. Front id k is at [k / size, k % size]; rear id k at
    /// [k / size, size - 1 - k % size].
    /// </summary>
    public class GameLevelModel
    {
        public int LevelIndex { get; set; }
        public int BoardSize { get; set; }
        public int PerfectTimeToCompleteInSeconds { get; set; }
        public BoardElementModel[,] FrontElements { get; set; }
        public BoardElementModel[,] RearElements { get; set; }

        public int HydrantCount
        {
            get { return CountElements(ElementTypes.ColorfulBubble, ElementTypes.ColorfulBubble); }
        }

        /// <summary>
        /// Empty cells and holes of both sides: the moves of a perfect solution.
        /// </summary>
        public int FreeTileCount
        {
            get { return CountElements(ElementTypes.EmptyBubble, ElementTypes.Connector); }
        }

        int CountElements(ElementTypes type, ElementTypes otherType)
        {
            int result = 0;
            foreach (var elements in new[] { FrontElements, RearElements })
                foreach (var element in elements)
                    if (element.Type == type || element.Type == otherType)
                        result++;
            return result;
        }
    }
}
