/*
 * Converts the main camera's vertical field of view into the horizontal one, in radians, using its
 * aspect ratio.
 */
using UnityEngine;

namespace Com.Cyvotix.Framework {
    public static class CameraUtils {

        public static float GetHorizontalFovInRadians() {
            float vFovInRads = Camera.main.fieldOfView * Mathf.Deg2Rad;
            return (2 * Mathf.Atan(Mathf.Tan(vFovInRads / 2) * 
                                               Camera.main.aspect));
        }
    }
}
