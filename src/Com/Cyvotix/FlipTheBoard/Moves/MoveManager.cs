/*
 * OnBeginMove sets MoveInHand, which OnMoveContinue, OnMoveFinished and
 * GetLastElementOfCurrentMove then read, so a press must come first; OnMoveFinished and Reset set
 * it back to null. OnMoveContinue cuts the pipe back, joins it or covers the entered element.
 * Append and CutBack change the element list, then call PlaceTube on the ends they touched.
 * PlaceTube picks a tube type from the directions to the neighbours and takes the tube from
 * TubesPool.
 */
using System;
using System.Linq;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Storage;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.Framework;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
    /// <summary>
    /// Lays the pipe in hand: colours and tubes on what it enters, cut back, holes and joins, and
    /// the level's end on release.
    /// </summary>
    public class MoveManager : MonoSingleton<MoveManager>
    {
        public MoveSequence MoveInHand { get; private set; }

        /// <summary>
        /// True once the move in hand went into a hole or joined its pair.
        /// </summary>
        public bool IsMoveInHandEnded { get; private set; }

        public void OnBeginMove(BoardElementApplied element)
        {
            IsMoveInHandEnded = false;
            // A non-hydrant press continues the stored pipe as it is, with nothing cut; a hydrant
            // press redraws its pipe from the hydrant.
            if (!element.IsHydrant())
            {
                MoveSequence openMove;
                MoveStorage.Instance.RetrieveMoveWithElement(element, out openMove);
                MoveInHand = openMove;
                return;
            }
            MoveSequence twinMove;
            if (element.MoveElementBelogsTo == null)
            {
                element.MoveElementBelogsTo = new MoveSequence(element);
            }
            MoveInHand = element.MoveElementBelogsTo;
            // The twin's pipe that joined this one loses its join.
            if (MoveStorage.Instance.GetAnotherMove(GeneralUtils.CreateMoveKeyFromHydrant(element), out twinMove)
                && MoveInHand.IsElementPartOfMove(twinMove.GetLastAppliedElement()))
            {
                // Size() - 2 drops only the twin's last element, the join point; CutBack resets
                // only elements the twin owns, so the join keeps its colour. A twin of 5 elements
                // keeps indices 0 to 3.
                CutBack(twinMove, twinMove.Size() - 2);
            }
            // Comes after the twin check, which needs this pipe's elements; index 0 keeps only the
            // hydrant.
            CutBack(MoveInHand, 0);
        }

        public void OnMoveContinue(BoardElementApplied next)
        {
            var color = MoveInHand.GetFirstAppliedElement().color;
            // Going back onto an element of the pipe cuts the pipe to it, e.g. index 2 of 6
            // elements drops indices 3 to 5.
            int index = MoveInHand.IndexOf(next);
            if (index >= 0)
            {
                CutBack(MoveInHand, index);
                return;
            }
            if (next.color == color)
            {
                // The twin hydrant or the twin's pipe: the pair is joined.
                Append(next, false);
                IsMoveInHandEnded = true;
                return;
            }
            Append(next, true);
            if (next.IsHole())
            {
                // The hole on the other side is covered too, and each counts a move. Being on
                // different sides, they share no direction, so the near hole gets an into-hole
                // tube and the far one gets none until the pipe goes on from it.
                Append(GeneralUtils.FindOppositeSideHole(next), true);
                IsMoveInHandEnded = true;
            }
        }

        public void OnMoveFinished()
        {
            // The argument is read before MoveInHand is cleared; the pipe is stored under its
            // hydrant.
            MoveStorage.Instance.SaveMove(MoveInHand.GetFirstAppliedElement());
            MoveInHand = null;
            IsMoveInHandEnded = false;
            AchievementManager.Instance.UpdatePairsCount();
            if (!AchievementManager.Instance.AreAllHydrantsConnected())
            {
                UIManager.Instance.ShowMessage("", "");
                return;
            }
            // With no free tiles and no holes, All is true and the level completes.
            if (FindUtils.FindAllFreeTiles().Concat(FindUtils.FindAllHoles())
                .All(tile => tile.GetComponent<BoardElementApplied>().color != BubbleColors.NoColor))
            {
                StartCoroutine(GameManager.Instance.CompleteLevel());
            }
            else
            {
                UIManager.Instance.ShowMessage(PhrasesStorage.Instance.notAllTilesOccupiedText,
                    PhrasesStorage.Instance.GetUnhappyShout());
            }
        }

        public BoardElementApplied GetLastElementOfCurrentMove()
        {
            return MoveInHand.GetLastAppliedElement();
        }

        /// <summary>
        /// The level ends: so does a completion still waiting to show its win screen.
        /// </summary>
        public void Reset()
        {
            StopAllCoroutines();
            MoveInHand = null;
            IsMoveInHandEnded = false;
        }

        /// <summary>
        /// A newly covered element takes the pipe's colour and counts one move; a joined one is
        /// left to its own pipe.
        /// </summary>
        void Append(BoardElementApplied element, bool covers)
        {
            var color = MoveInHand.GetFirstAppliedElement().color;
            MoveInHand.Add(element);
            if (covers)
            {
                element.MoveElementBelogsTo = MoveInHand;
                GeneralUtils.UpdateTileMaterial(element.gameObject, color);
                GeneralUtils.UpdateElementMaterial(element, color);
                AchievementManager.Instance.IncrementMoveCount();
            }
            // Size() - 2 is the old end, whose tube must now lead on; e.g. [H, A] plus B gives A a
            // straight or turn tube and B an end tube.
            PlaceTube(MoveInHand, MoveInHand.Size() - 2);
            PlaceTube(MoveInHand, MoveInHand.Size() - 1);
        }

        /// <summary>
        /// Keeps the elements up to index; the others, when this pipe covered them, are reset.
        /// </summary>
        void CutBack(MoveSequence move, int index)
        {
            // Runs from the end down to index + 1; an index at or past the last removes nothing.
            for (int last = move.Size() - 1; last > index; last--)
            {
                var element = move[last];
                // The slot goes with RemoveLast, so the tube returns to the pool first.
                if (move.GetTube(last) != null)
                {
                    TubesPool.Instance.RecycleTube(move.GetTube(last));
                }
                // Hydrants and elements this pipe did not cover, such as a join on the twin's
                // pipe, keep their colour and owner.
                if (element.MoveElementBelogsTo == move && !element.IsHydrant())
                {
                    element.MoveElementBelogsTo = null;
                    GeneralUtils.ResetElementStateAndColor(element);
                }
                move.RemoveLast();
            }
            // The new end lost its way out; at index 0 a lone hydrant gets no tube.
            PlaceTube(move, index);
        }

        void PlaceTube(MoveSequence move, int index)
        {
            if (index < 0)
            {
                return;
            }
            if (move.GetTube(index) != null)
            {
                TubesPool.Instance.RecycleTube(move.GetTube(index));
                move.SetTube(index, null);
            }
            var element = move[index];
            var directionIn = index > 0 ? GetDirection(move[index - 1], element) : MoveDirections.Undefined;
            var directionOut = index < move.Size() - 1 ? GetDirection(element, move[index + 1]) : MoveDirections.Undefined;
            // A lone element, or one whose neighbours lie only on the other side, such as a far
            // hole at the end.
            if (directionIn == MoveDirections.Undefined && directionOut == MoveDirections.Undefined)
            {
                return;
            }
            var tube = TubesPool.Instance.ObtainTube(ChooseTubeType(element, directionIn, directionOut), element.transform.position);
            tube.rotation = element.transform.rotation;
            move.SetTube(index, tube);
        }

        /// <summary>
        /// As seen on the element's own side: a higher id by one is to the right, by a row is down.
        /// </summary>
        static MoveDirections GetDirection(BoardElementApplied from, BoardElementApplied to)
        {
            int size = GameManager.Instance.CurrentGameLevel.BoardSize;
            if (from.side != to.side || !GeneralUtils.AreElementsAdjacent(from.id, to.id, size))
            {
                return MoveDirections.Undefined;
            }
            // Ids run row by row: with size 5, going from 7, 8 is ToRight, 6 is ToLeft, 12 is Down
            // and 2 is Up.
            if (to.id == from.id + 1) return MoveDirections.ToRight;
            if (to.id == from.id - 1) return MoveDirections.ToLeft;
            return to.id > from.id ? MoveDirections.Down : MoveDirections.Up;
        }

        static TubeTypes ChooseTubeType(BoardElementApplied element, MoveDirections directionIn, MoveDirections directionOut)
        {
            // A built name that is no TubeTypes member makes Enum.Parse throw ArgumentException.
            string name;
            if (directionOut == MoveDirections.Undefined)
            {
                name = element.IsHole() ? "StraightMediumIntoHole" + Short(directionIn) : "StraightMedium" + directionIn;
            }
            else if (directionIn == MoveDirections.Undefined)
            {
                name = element.IsHole() ? "StraightFromHole" + Short(directionOut) : "StraightMedium" + directionOut;
            }
            else if (directionIn == directionOut)
            {
                name = "StraightBig" + directionIn;
            }
            else
            {
                // E.g. in ToRight and out Down gives TurnMediumRightDown.
                name = "TurnMedium" + Short(directionIn) + Short(directionOut);
            }
            return (TubeTypes) Enum.Parse(typeof (TubeTypes), name);
        }

        static string Short(MoveDirections direction)
        {
            return direction.ToString().Replace("To", "");
        }
    }
}
