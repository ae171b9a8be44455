// Replacement of NGUI 2.x helpers (NGUITools, NGUIMath), written from the game's calls.
using UnityEngine;

public static class NGUITools
{
    public static bool soundEnable = true;

    public static void AddWidgetCollider(GameObject go)
    {
        if (go != null && go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
    }

    /// <summary>A camera on that layer; else any camera, since a camera draws every layer unless told otherwise.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        Camera any = null;
        foreach (Object o in Object.FindSceneObjectsOfType(typeof(Camera)))
        {
            Camera cam = (Camera)o;
            if (cam.gameObject.layer == layer) return cam;
            if (any == null) any = cam;
        }
        return any;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}

/// <summary>A widget covers relativeSize times its localScale, from its position by its pivot (rotation is not used).</summary>
public static class NGUIMath
{
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        bool any = false;
        Vector3 min = trans.position, max = trans.position;
        foreach (UIWidget w in trans.gameObject.GetComponentsInChildren<UIWidget>())
        {
            Bounds b = WidgetBounds(w, null);
            Vector3 lo = b.center + b.size * -0.5f, hi = b.center + b.size * 0.5f;
            min = any ? new Vector3(Mathf.Min(min.x, lo.x), Mathf.Min(min.y, lo.y), Mathf.Min(min.z, lo.z)) : lo;
            max = any ? new Vector3(Mathf.Max(max.x, hi.x), Mathf.Max(max.y, hi.y), Mathf.Max(max.z, hi.z)) : hi;
            any = true;
        }
        Bounds result = new Bounds();
        result.center = (min + max) * 0.5f;
        result.size = max + min * -1f;
        return result;
    }

    /// <summary>The sprite's area in root's space (a sprite has no border here, so inner is the whole).</summary>
    public static Bounds CalculateRelativeInnerBounds(Transform root, UISprite sprite)
    {
        return WidgetBounds(sprite, root);
    }

    /// <summary>The widget's area in root's space; in world space when root is null.</summary>
    static Bounds WidgetBounds(UIWidget w, Transform root)
    {
        Transform t = w.cachedTransform;
        Vector2 rel = w.relativeSize;
        Vector3 size = new Vector3(t.localScale.x * rel.x, t.localScale.y * rel.y, 0f);
        Vector3 center = t.localPosition;
        if (w.pivot == UIWidget.Pivot.Left) center.x += size.x * 0.5f;
        for (Transform p = t.parent; p != null && p != root; p = p.parent)
        {
            Vector3 s = p.localScale, o = p.localPosition;
            center = new Vector3(o.x + center.x * s.x, o.y + center.y * s.y, o.z + center.z * s.z);
            size = new Vector3(size.x * s.x, size.y * s.y, 0f);
        }
        Bounds b = new Bounds();
        b.center = center;
        b.size = size;
        return b;
    }
}
