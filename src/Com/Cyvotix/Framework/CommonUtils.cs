/*
 * Extension and helper methods that destroy, activate or deactivate the direct children of a
 * transform or game object.
 */
using System;

namespace Com.Cyvotix.Framework
{
    using UnityEngine;

    public static class CommonUtils 
    {
        // Destroys all child elements
        public static void DestroyAllChildren(this Transform parent) 
        {
            // Destroy takes effect at the end of the frame, so the children are still counted and
            // listed until then.
            foreach (Transform item in parent) {
                UnityEngine.Object.Destroy(item.gameObject);
            }
        }

        public static void ActivateAllChildren(GameObject go)
        {
            SetAllChildrenActive (go, true);
        }

        public static void DeactivateAllChildren(GameObject go) 
        {
            SetAllChildrenActive (go, false);
        }

        private static void SetAllChildrenActive(GameObject go, bool active) {
            // Grandchildren keep their own active flags.
            int childCount = go.transform.childCount;
            for (int i = 0; i < childCount; i++) 
            {
                Transform tr = go.transform.GetChild (i);
                tr.gameObject.SetActive (active);
            }
        }
    }
}
