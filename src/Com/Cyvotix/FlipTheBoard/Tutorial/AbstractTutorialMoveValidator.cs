using Com.Cyvotix.FlipTheBoard.Moves;

namespace Com.Cyvotix.FlipTheBoard.Tutorial {
	/// <summary>
	/// Base of the tutorial step validators: each narrows the game's own rules, held here.
	/// </summary>
	public abstract class AbstractTutorialMoveValidator {
		protected IMoveValidator _moveValidator = new GameMoveValidator();
	}
}
