/*
 * Value key for saved moves. Two keys are equal when element id, colour and side all match, and
 * GetHashCode mixes the same three so that equal keys hash alike in dictionaries.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    /// <summary>
    /// Names a saved move by the hydrant it began on.
    /// </summary>
    public class MoveKey
    {
        public int ElementId { get; private set; }
        public BubbleColors BubbleColor { get; private set; }
        public BoardSides Side { get; private set; }

        public MoveKey(int elementId, BubbleColors color, BoardSides side)
        {
            ElementId = elementId;
            BubbleColor = color;
            Side = side;
        }

        public override bool Equals(object obj)
        {
            var other = obj as MoveKey;
            return other != null && ElementId == other.ElementId && BubbleColor == other.BubbleColor && Side == other.Side;
        }

        public override int GetHashCode()
        {
            // For id 5, colour value 2 and side value 1: (5 * 31 + 2) * 2 + 1 = 315.
            return (ElementId * 31 + (int) BubbleColor) * 2 + (int) Side;
        }
    }
}
