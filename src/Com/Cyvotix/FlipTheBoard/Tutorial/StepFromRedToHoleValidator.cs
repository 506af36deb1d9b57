/*
 * Tutorial move rule that narrows the inherited _moveValidator: a move may only start on the first
 * red hydrant, and may only continue while the move's last element is red.
 */
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Managers;


namespace Com.Cyvotix.FlipTheBoard.Tutorial {
	public class StepFromRedToHoleValidator : AbstractTutorialMoveValidator, IMoveValidator {
		public StepFromRedToHoleValidator () {}
		
		public bool IsInitialMoveValid (BoardElementApplied initialElementApplied) {
			bool isHydrant = initialElementApplied.IsHydrant ();
			bool isRed = initialElementApplied.color == BubbleColors.Red;
			bool isFirstRedHydrantId = initialElementApplied.id == TutorialUtils.RedHydrantId1;
			// The tutorial checks short-circuit, so the wrapped validator only sees moves that
			// already start on red hydrant RedHydrantId1.
			return isHydrant && isRed && isFirstRedHydrantId && _moveValidator.IsInitialMoveValid (initialElementApplied);
		}
		
		public bool IsSubsequentMoveValid (BoardElementApplied nextElement) {
			BoardElementApplied last = MoveManager.Instance.GetLastElementOfCurrentMove();
			// Only the colour of the last element already in the move is checked here; nextElement
			// itself is judged by the wrapped validator.
			if (last.color != BubbleColors.Red) {
				return false;
			}
			return _moveValidator.IsSubsequentMoveValid (nextElement);
		}
	}
}
