using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Moves;

namespace Com.Cyvotix.FlipTheBoard.Model
{
    /// <summary>
    /// One board tile as played: its cell, the colour on it now and the pipe through it.
    /// </summary>
    public class BoardElementApplied : MonoBehaviour
    {
        public int id;
        public BoardSides side;
        public BubbleColors color;
        public ElementTypes elementType;

        public MoveSequence MoveElementBelogsTo { get; set; }

        public bool IsHydrant()
        {
            return elementType == ElementTypes.ColorfulBubble;
        }

        public bool IsHole()
        {
            return elementType == ElementTypes.Connector;
        }

        public bool IsSameElement(BoardElementApplied other)
        {
            return other != null && id == other.id && side == other.side;
        }
    }
}
