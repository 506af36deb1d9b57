using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.BoardView
{
    /// <summary>
    /// Turns the board about its vertical axis, one unit of currentRotationCoef a half turn; once
    /// let go it settles on the nearest whole unit. Even units show the front, odd ones the rear.
    /// </summary>
    public class BoardRotator : MonoBehaviour
    {
        /// <summary>
        /// Units per second while settling.
        /// </summary>
        const float ReturnSpeed = 3f;

        public float currentRotationCoef;

        public bool IsRotating { get; set; }

        public bool IsReturningToFronOrRearState
        {
            get { return !IsRotating && currentRotationCoef != (float) System.Math.Round(currentRotationCoef); }
        }

        public BoardSides VisibleSide
        {
            get { return System.Math.Abs(System.Math.Round(currentRotationCoef)) % 2 == 0 ? BoardSides.Front : BoardSides.Rear; }
        }

        public void Reset()
        {
            currentRotationCoef = 0;
            IsRotating = false;
            transform.localRotation = Quaternion.identity;
        }

        void Update()
        {
            if (!IsRotating)
            {
                float target = (float) System.Math.Round(currentRotationCoef);
                float step = ReturnSpeed * Time.deltaTime;
                currentRotationCoef = System.Math.Abs(target - currentRotationCoef) <= step
                    ? target
                    : currentRotationCoef + System.Math.Sign(target - currentRotationCoef) * step;
            }
            transform.localRotation = Quaternion.Euler(0, currentRotationCoef * 180f, 0);
        }
    }
}
