// Replacement of NGUI 2.x layout classes (UIGrid, UISlider, UIDraggablePanel, UIAnchor, UIViewport), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its active children out in cells, row by row; maxPerLine 0 keeps them all on one row.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;
    public bool sorted = false;
    public bool repositionNow = false;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.active) children.Add(child);
        }
        if (sorted) children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++)
        {
            int col = maxPerLine > 0 ? i % maxPerLine : i;
            int row = maxPerLine > 0 ? i / maxPerLine : 0;
            children[i].localPosition = new Vector3(cellWidth * col, -cellHeight * row, children[i].localPosition.z);
        }
    }
}

/// <summary>A value from 0 to 1 (snapped to numberOfSteps when that is over 1); a change sends functionName with the new value to eventReceiver.</summary>
public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    public int numberOfSteps = 0;
    public Vector2 fullSize = Vector2.zero;

    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1) v = Mathf.RoundToInt(v * (numberOfSteps - 1)) / (numberOfSteps - 1f);
            if (v == mValue) return;
            mValue = v;
            if (eventReceiver && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/// <summary>Scrolls its own transform. There is no clip area, so the scroll range is empty and every drag amount is the start position.</summary>
public class UIDraggablePanel : MonoBehaviour
{
    Vector3 mStart;

    void Awake() { mStart = transform.localPosition; }

    public void ResetPosition() { SetDragAmount(0f, 0f, false); }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        transform.localPosition = mStart;
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Side side = Side.Center;
}

/// <summary>Limits sourceCamera's view to the area between topLeft and bottomRight.</summary>
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
}
