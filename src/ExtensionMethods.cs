/*
 * GameObject and Transform shortcuts: activation toggles, a test for a BoardElementApplied
 * component, and a reset to origin, identity rotation and unit scale.
 */
using Com.Cyvotix.FlipTheBoard.Model;
using UnityEngine;

public static class ExtensionMethods
{
    public static void Enable(this GameObject go)
    {
        go.SetActive(true);
    }

    public static void Disable(this GameObject go)
    {
        go.SetActive(false);
    }

    public static bool IsBoardElement(this Transform transform)
    {
        return transform.gameObject.GetComponent<BoardElementApplied>() != null;
    }

    public static void Reset(this Transform transform)
    {
        // Position is reset in world space, while rotation and scale are reset locally.
        transform.position = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
