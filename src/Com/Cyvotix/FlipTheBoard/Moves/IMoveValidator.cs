/*
 * Validates a move in two stages: its first element, then each following element.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    public interface IMoveValidator
    {
        bool IsInitialMoveValid(BoardElementApplied initialElementApplied);

        bool IsSubsequentMoveValid(BoardElementApplied nextElement);
    }
}
