/*
 * Central gate that the connection and rotation handlers poll every frame to learn whether their
 * input may act.
 */
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Tutorial;

namespace Com.Cyvotix.FlipTheBoard.InputHandlers
{
	public class InputValidator : MonoSingleton<InputValidator>
	{
	    public BoardRotator boardRotator;
	    public TutorialManager tutorialManager;

		private GameManager _gameManager;
        /// <summary>
        /// Starts true; while it is false, both checks return false before anything else is
        /// consulted.
        /// </summary>
        private bool _isGameInputAllowed = true;

        public override void Init()
        {
            // _gameManager is set only here, so both checks rely on Init having run first.
            _gameManager = GameManager.Instance;
        }

        public void EnableGameInput()
        {
            _isGameInputAllowed = true;
        }

        public void DisableGameInput()
        {
            _isGameInputAllowed = false;
        }

        public bool IsRotationSwipeAllowed()
        {
            if (!_isGameInputAllowed)
            {
                return false;
            }

            // While the tutorial component is enabled, its current step alone decides rotation and
            // bypasses the playing-level and board-return checks. Connection input never consults
            // the tutorial.
            if (tutorialManager.enabled)
            {
                return tutorialManager.CurrentStep.IsRotationAllowed;
            }
            return _gameManager.IsPlayingLevel && !boardRotator.IsReturningToFronOrRearState;
        }

        public bool IsConnectioInputAllowed()
        {
            if (!_isGameInputAllowed)
            {
                return false;
            }

            return _gameManager.IsPlayingLevel && !boardRotator.IsReturningToFronOrRearState;
        }
	}
}
