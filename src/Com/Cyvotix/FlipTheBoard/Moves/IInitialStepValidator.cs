/*
 * Rejects a move's starting element when it returns true.
 */
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
	public interface IInitialStepValidator
	{
		bool IsMoveImpossible(BoardElementApplied element);
	}
}
