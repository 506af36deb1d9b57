/*
 * Turns a press-drag-release gesture on the board into a connection move that MoveManager records.
 * A press that raycasts onto a board element accepted by MoveValidator starts the move and sets
 * MoveBegan. While the button stays held, each element under the pointer is compared with the
 * move's last element, which comes from MoveManager. A same or adjacent element is validated and
 * appended directly, and any other element is reached through a PathFinder path appended element
 * by element. Release finishes the move and clears MoveBegan.
 */
using System.Collections.Generic;

using UnityEngine;

using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Utilities;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.Managers;

namespace Com.Cyvotix.FlipTheBoard.InputHandlers
{
    public class BubbleConnectorMouseInput : MonoBehaviour
    {
        /// <summary>
        /// True from an accepted initial element until the next handled release; it gates the held
        /// and release branches, so drags that start off the board or on a rejected element are
        /// ignored.
        /// </summary>
        public bool MoveBegan { get; private set; }

        // SUT
        public IMoveValidator MoveValidator { get; set; }

        private void Awake()
        {
            MoveBegan = false;
            // Awake replaces any validator assigned before it, so a substitute must be set after
            // Awake has run.
            MoveValidator = new GameMoveValidator();
        }

	    private void Update()
	    {
	        // While this returns false, no phase is handled at all, including a release.
	        if (InputValidator.Instance.IsConnectioInputAllowed())
	        {
	            HandleMouseInput();
	        }
	    }

        /// <summary>
        /// The branches are tested in order. On the press frame the button also counts as held, so
        /// that frame is handled only as a press. On the release frame the button no longer counts
        /// as held, so the last branch is reached.
        /// </summary>
        private void HandleMouseInput()
        {
            // Finger down
            if (InputUtils.IsMomentWhenFingerDown())
            {
                HandleFingerDown();
            }
            // Keep trail between elements
            else if (InputUtils.IsFingerStayingOnScreen())
            {
                if (MoveBegan)
                {
                    HandleContinuousTouch();
                }
            }
            // Finger up
            else if (InputUtils.IsFingerLiftedUp())
            {
                if (MoveBegan)
                {
                    HandleFingerUp();
                }
            }
        }

        private void HandleFingerDown()
        {
            HandleInitialRaycast();
        }

        private void HandleInitialRaycast()
        {
            Transform hitTransform;
            if (InputUtils.RaycastCurrentTouchPosition(out hitTransform))
            {
                BeginMoveIfBoardElementHit(hitTransform);
            }
        }

        private void BeginMoveIfBoardElementHit(Transform hitTransform)
        {
            if (hitTransform.IsBoardElement())
            {
                BoardElementApplied initialHitElement = GetAppliedElement(hitTransform);
                BeginMoveIfValid(initialHitElement);
            }
        }

        private void BeginMoveIfValid(BoardElementApplied initialHitElement)
        {
            if (MoveValidator.IsInitialMoveValid(initialHitElement))
            {
                OnMoveBegan(initialHitElement);
            }
        }

        private void OnMoveBegan(BoardElementApplied initialHitElement)
        {
            LogMoveBegan(initialHitElement);

            MoveManager.Instance.OnBeginMove(initialHitElement);
            MoveBegan = true;
        }

        private void HandleContinuousTouch()
        {
            HandleSubsequentRaycast();
        }

        private void HandleSubsequentRaycast()
        {
            Transform hitTransform;
            if (InputUtils.RaycastCurrentTouchPosition(out hitTransform))
            {
                ContinueMoveIfBoardElementHit(hitTransform);
            }
        }

        private void ContinueMoveIfBoardElementHit(Transform hitTransform)
        {
            if (hitTransform.IsBoardElement())
            {
                // The hit is compared with the move's latest element as MoveManager holds it, not
                // with the previous raycast hit. Hovering over the last appended element therefore
                // still reaches ContinueMoveIfValid, where the validator decides.
                BoardElementApplied lastElement = LastMoveElement();
                BoardElementApplied nextElement = GetAppliedElement(hitTransform);

                HandleMoveFromLastToNext(lastElement, nextElement);
            }
        }

        /// <summary>
        /// When the pointer skips cells between two frames, the gap to the non-adjacent element is
        /// filled in through pathfinding; same or adjacent hits go straight to validation.
        /// </summary>
        private void HandleMoveFromLastToNext(BoardElementApplied lastElement, BoardElementApplied nextElement)
        {
            if (!AreTheSameElement(lastElement, nextElement) && !AreAdjacent(lastElement, nextElement))
            {
                HandlePathfindingMove(lastElement, nextElement);
            }
            else
            {
                ContinueMoveIfValid(nextElement);
            }
        }

        private void HandlePathfindingMove(BoardElementApplied lastElement, BoardElementApplied nextElement)
        {
            int lastElementID = lastElement.id;
            int nextElementID = nextElement.id;
            BoardSides nextElementSide = nextElement.side;

            // With equal ids nothing is appended, so a hit that was not reported as the same
            // element but shares the last element's id is dropped. The path is searched on the
            // side of the newly hit element.
            if (lastElementID != nextElementID)
            {
                 Logger.D("PATHFINDING!!! from " + lastElementID + " to " + nextElementID);

                List<BoardElementApplied> path = PathFinder.Instance.FindShortestPath(
                    lastElementID,
                    nextElementID,
                    nextElementSide);

                ConstructMoveWithPath(path);
            }
        }

        private void ConstructMoveWithPath(List<BoardElementApplied> path)
        {
            // Path elements are validated one at a time in path order; a rejected element is
            // skipped and the loop carries on with the rest.
            foreach (BoardElementApplied elem in path)
            {
                ContinueMoveIfValid(elem);
            }
        }

        private void ContinueMoveIfValid(BoardElementApplied subsequentHitElement)
        {
            if (MoveValidator.IsSubsequentMoveValid(subsequentHitElement))
            {
                OnMoveInProgress(subsequentHitElement);
            }
        }
        
        private void OnMoveInProgress(BoardElementApplied nextElement)
        {
            MoveManager.Instance.OnMoveContinue(nextElement);
        }

        private void HandleFingerUp()
        {
            OnMoveFinished();
            LogMoveEnded();
        }

        private void OnMoveFinished()
        {
            MoveManager.Instance.OnMoveFinished();
            MoveBegan = false;
        }

        private BoardElementApplied GetAppliedElement(Transform element)
        {
            return element.GetComponent<BoardElementApplied>();
        }

        private bool AreTheSameElement(BoardElementApplied lastElement, BoardElementApplied nextElement)
        {
            return lastElement.IsSameElement(nextElement);
        }

        private bool AreAdjacent(BoardElementApplied lastElement, BoardElementApplied nextElement)
        {
            // Adjacency is computed from the two ids alone and the board size of the level that
            // GameManager reports as current.
            return GeneralUtils.AreElementsAdjacent(lastElement.id, nextElement.id, GameManager.Instance.CurrentGameLevel.BoardSize);
        }

        private BoardElementApplied LastMoveElement()
        {
            return MoveManager.Instance.GetLastElementOfCurrentMove();
        }

        #region Logging

        private void LogMoveBegan(BoardElementApplied initialHitElement)
        {
            Logger.D("==== MOVE SUCCESSFULLY BEGAN === id: " + initialHitElement.id
                + ", side: " + initialHitElement.side);
        }

        private void LogMoveEnded()
        {
            Logger.D("=== MOUSE BUTTON RELEASED - MOVE ENDED ===");
        }

        #endregion
    }
}
