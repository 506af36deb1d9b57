using UnityEngine;

namespace Com.Cyvotix.Framework {
    public static class InputUtils 
    {
        /// <summary>
        /// Button 0 also reports the first touch on mobile, so these helpers serve both mouse and
        /// finger input.
        /// </summary>
        private const int _leftMouseButtonCode = 0;

        public static bool IsMomentWhenFingerDown() {
            return Input.GetMouseButtonDown(_leftMouseButtonCode);
        }

        public static bool IsFingerStayingOnScreen() {
            return Input.GetMouseButton(_leftMouseButtonCode);
        }

        public static bool IsFingerLiftedUp() {
            return Input.GetMouseButtonUp(_leftMouseButtonCode);
        }

        public static void DisableMultitouch() {
            Input.multiTouchEnabled = false;
        }

        public static void EnableMultitouch() {
            Input.multiTouchEnabled = true;
        }

        // This method fires ray cast through touch position. If any collider hit, method will return true
        // Collider transform will be stored in hitTransform variable. Otherwise, it will be null.
        public static bool RaycastCurrentTouchPosition(out Transform hitTransform) 
        {
            // Returns false with a null hitTransform when nothing is hit; only the nearest
            // collider along the ray is reported.
            bool hit = false;
            Vector2 currentTouchPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Depends on a camera tagged as main; without one Camera.main is null and this line
            // throws.
            Ray touchRay = Camera.main.ScreenPointToRay(currentTouchPosition);
            hitTransform = null;
            RaycastHit hitInfo;

            if (Physics.Raycast(touchRay, out hitInfo)) {
                hit = true;
                hitTransform = hitInfo.transform;
            }
            return hit;
        }
    }
}
