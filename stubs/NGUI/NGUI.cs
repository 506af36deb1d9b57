// Stand-in for NGUI (global namespace): widgets that keep their values, the UI camera and root, NGUITools, TweenPosition.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget { }

public class UIAtlas : MonoBehaviour
{
    public UIAtlas replacement;
}

public class UIFont : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

// The camera whose object holds the UI; a click reaches a button through EngineDriver.Click.
[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    public static Camera mainCamera { get; set; }
    void Awake() { mainCamera = GetComponent<Camera>(); }
}

public class TweenPosition : MonoBehaviour
{
    public Vector3 to;
}

public static class NGUITools
{
    // A clone of the prefab under parent, keeping the prefab's local position, rotation and scale.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            go.transform.parent = parent.transform;
            Place(go.transform, prefab.transform.localPosition, prefab.transform.localRotation, prefab.transform.localScale);
            go.layer = parent.layer;
        }
        return go;
    }
    static void Place(Transform t, Vector3 position, Quaternion rotation, Vector3 scale)
    {
        t.localPosition = position; t.localRotation = rotation; t.localScale = scale;
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        var box = go.GetComponent<BoxCollider>();
        return box != null ? box : go.AddComponent<BoxCollider>();
    }
}
