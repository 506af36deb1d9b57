using System;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;

namespace Com.Cyvotix.FlipTheBoard.Tutorial {
	/// <summary>
	/// Lets a move begin only where the step says; the game's rules decide the rest.
	/// </summary>
	public class BeginningStepValidator : AbstractTutorialMoveValidator, IMoveValidator {
		readonly Predicate<BoardElementApplied> _isBeginningAllowed;

		public BeginningStepValidator (Predicate<BoardElementApplied> isBeginningAllowed) {
			_isBeginningAllowed = isBeginningAllowed;
		}

		public bool IsInitialMoveValid (BoardElementApplied initialElementApplied) {
			return _isBeginningAllowed (initialElementApplied) && _moveValidator.IsInitialMoveValid (initialElementApplied);
		}

		public bool IsSubsequentMoveValid (BoardElementApplied nextElement) {
			return _moveValidator.IsSubsequentMoveValid (nextElement);
		}
	}
}
