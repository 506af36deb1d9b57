/*
 * Turns a horizontal drag on empty screen space into board rotation through BoardRotator. A press
 * that raycasts onto any collider is ignored and left to other handlers; otherwise the swipe
 * starts and IsRotating is set. Each held frame adds the change in drag distance to the rotator's
 * currentRotationCoef, or subtracts it, with distance measured in units of a fifth of the screen
 * width. Release resets the swipe state.
 */
using UnityEngine;
using Com.Cyvotix.Framework;

using Com.Cyvotix.FlipTheBoard.Utilities;

using Com.Cyvotix.FlipTheBoard.BoardView;

using Com.Cyvotix.FlipTheBoard.Managers;

namespace Com.Cyvotix.FlipTheBoard.InputHandlers
{
	public class RotationInput : MonoBehaviour 
	{
	    private float _minSwipeDistance;

	    private bool _swipeBegan;
	    private Vector2 _startPosition;

	    private float _currentSwipeRotationAmount;
	    private Vector2 _previousTouchPosition;

	    private BoardRotator _boardRotator;

        private void Awake()
        {
            // Example: on a 1000-pixel-wide screen, one unit of swipe coefficient is 200 pixels of
            // drag.
            _minSwipeDistance = Screen.width / 5f;
            _boardRotator = FindUtils.FindBoard().GetComponent<BoardRotator>();
        }

	    private void Update()
	    {
	        if (InputValidator.Instance.IsRotationSwipeAllowed())
            {
                HandleSwipeGesture();
            }
	    }

	    private void HandleSwipeGesture()
        {
            // finger down
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 touchPos = Input.mousePosition;
                Transform hitTransform;
                // exit if  touched on element
                if (InputUtils.RaycastCurrentTouchPosition(out hitTransform))
                {
                    return;
                }
                _startPosition = touchPos;
                _swipeBegan = true;

                _boardRotator.IsRotating = true;

                _previousTouchPosition = touchPos;
            }
            // finger stay on screen
            else if (Input.GetMouseButton(0) && _swipeBegan)
            {
                Vector2 currentTouchPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                Vector2 touchDeltaVector = _startPosition - currentTouchPosition;

                // Distance is measured from the start point, and only its change since the last
                // frame is applied. Example with a 200-pixel unit: start (500,500), last
                // coefficient 0.5, pointer now at (350,500) gives coefficient 0.75 and delta 0.25.
                // With the previous x at 400, IsTouchMovingRight is true and 0.25 is added.
                float currentCoef = touchDeltaVector.magnitude / _minSwipeDistance;

                float deltaSwipeCoef = Mathf.Abs(_currentSwipeRotationAmount - currentCoef);

                _currentSwipeRotationAmount = currentCoef;

                // rotate horizontally
                if (Mathf.Abs(touchDeltaVector.x) > Mathf.Abs(touchDeltaVector.y))
                {
                    if (IsTouchMovingRight(currentTouchPosition))
                    {
                        _boardRotator.currentRotationCoef += deltaSwipeCoef;
                    }
                    else
                    {
                        _boardRotator.currentRotationCoef -= deltaSwipeCoef;
                    }
                    _previousTouchPosition = currentTouchPosition;
                }
            }
            // finger up
            else if (Input.GetMouseButtonUp(0))
            {
                _swipeBegan = false;
                _boardRotator.IsRotating = false;
                _currentSwipeRotationAmount = 0;
            }
	    }

	    /// <summary>
	    /// Returns true only when x has decreased since the stored previous position; an equal x
	    /// gives false.
	    /// </summary>
	    private bool IsTouchMovingRight(Vector2 newTouchPosition)
	    {
            bool isTouchMovingRight = false;
            if (_previousTouchPosition.x > newTouchPosition.x)
            {
                isTouchMovingRight = true;
            }

            return isTouchMovingRight;
	    }
     }
}
