/*
 * Returns true when stepping from last to next is impossible.
 */
using Com.Cyvotix.FlipTheBoard.Model;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
	public interface ISubsequentStepValidator
	{
		bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next);
	}
}
