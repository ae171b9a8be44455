// Replacement of NGUI 2.x input classes (UIButton, UIButtonMessage, UIEventListener, UICamera, UIInput, UIDragObject), written from the game's calls.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    bool mEnabled = true;

    /// <summary>A disabled button's collider is off, so it gets no touches.</summary>
    public bool isEnabled
    {
        get { return mEnabled; }
        set
        {
            mEnabled = value;
            Collider c = collider;
            if (c) c.enabled = value;
        }
    }
}

/// <summary>On a click, sends functionName to target (its own object when target is not set), with this button's object as the argument.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName)) return;
        GameObject receiver = target ? target : gameObject;
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

/// <summary>The touch state of the event being handled; whoever feeds touches in sets these.</summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 totalDelta;
    }

    public static Camera currentCamera;
    public static MouseOrTouch currentTouch;
    public static Vector2 lastTouchPosition;
    public static GameObject hoveredObject;

    public static bool IsHighlighted(GameObject go)
    {
        return go != null && hoveredObject == go;
    }
}

public class UIInput : MonoBehaviour
{
    public string text { get; set; } = "";
}

public class UIDragObject : MonoBehaviour
{
    public Transform target;
}
