using System.Linq;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Utilities;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    /// <summary>
    /// A step is valid when no rule finds it impossible.
    /// </summary>
    public class GameMoveValidator : IMoveValidator
    {
        readonly IInitialStepValidator[] _initialRules = { new StartOnHydrantOrOpenEndRule() };

        readonly ISubsequentStepValidator[] _subsequentRules =
        {
            new MoveEndedRule(), new NotAdjacentRule(), new ObstacleRule(), new OtherColorRule(), new StrangePipeRule()
        };

        public bool IsInitialMoveValid(BoardElementApplied initialElementApplied)
        {
            return !_initialRules.Any(rule => rule.IsMoveImpossible(initialElementApplied));
        }

        public bool IsSubsequentMoveValid(BoardElementApplied nextElement)
        {
            var last = MoveManager.Instance.GetLastElementOfCurrentMove();
            return !_subsequentRules.Any(rule => rule.IsMoveImpossible(last, nextElement));
        }
    }

    /// <summary>
    /// A move begins on a hydrant or on the open end of an unfinished saved pipe.
    /// </summary>
    public class StartOnHydrantOrOpenEndRule : IInitialStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied element)
        {
            MoveSequence move;
            if (element.IsHydrant())
            {
                return false;
            }
            return !MoveStorage.Instance.RetrieveMoveWithElement(element, out move)
                   || move.GetLastAppliedElement() != element || move.IsConnected();
        }
    }

    /// <summary>
    /// Nothing follows once the move in hand reached a hole or joined its pair.
    /// </summary>
    public class MoveEndedRule : ISubsequentStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next)
        {
            return MoveManager.Instance.IsMoveInHandEnded;
        }
    }

    public class NotAdjacentRule : ISubsequentStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next)
        {
            return last.side != next.side || !GeneralUtils.AreElementsAdjacent(last.id, next.id,
                GameManager.Instance.CurrentGameLevel.BoardSize);
        }
    }

    public class ObstacleRule : ISubsequentStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next)
        {
            return next.elementType == ElementTypes.Obstacle;
        }
    }

    /// <summary>
    /// Another colour's hydrant or pipe.
    /// </summary>
    public class OtherColorRule : ISubsequentStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next)
        {
            return next.color != BubbleColors.NoColor && next.color != last.color;
        }
    }

    /// <summary>
    /// A coloured element of the same colour must be a hydrant, on the pipe in hand or on the twin's pipe.
    /// </summary>
    public class StrangePipeRule : ISubsequentStepValidator
    {
        public bool IsMoveImpossible(BoardElementApplied last, BoardElementApplied next)
        {
            var moveInHand = MoveManager.Instance.MoveInHand;
            MoveSequence anotherMove;
            if (next.color == BubbleColors.NoColor || next.IsHydrant() || moveInHand.IsElementPartOfMove(next))
            {
                return false;
            }
            return !MoveStorage.Instance.GetAnotherMove(GeneralUtils.CreateMoveKeyFromMoveSequence(moveInHand), out anotherMove)
                   || !anotherMove.IsElementPartOfMove(next);
        }
    }
}
