// Replacement of NGUI 2.x tweens (UITweener, TweenPosition, TweenScale, TweenAlpha), written from the game's calls.
using UnityEngine;

/// <summary>
/// While enabled, runs a factor from 0 to 1 over duration (after delay) and hands it to OnUpdate. A Once
/// tween then disables itself and sends callWhenFinished to eventReceiver with itself as the argument.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mTime;

    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime < delay) return;
        float t = duration > 0f ? (mTime - delay) / duration : 1f;
        bool finished = false;
        if (style == Style.Once)
        {
            finished = t >= 1f;
            if (finished) t = 1f;
        }
        else if (style == Style.Loop) t -= (int)t;
        else
        {
            t %= 2f;
            if (t > 1f) t = 2f - t;
        }
        if (method == Method.EaseInOut) t = t * t * (3f - 2f * t);
        OnUpdate(t, finished);
        if (!finished) return;
        // Disabled before the message, so a receiver may start it again.
        enabled = false;
        if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Starts the tween again from its beginning.</summary>
    public void Reset()
    {
        mTime = 0f;
        enabled = true;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Gets or adds the tween T on go and plays it from the start over duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.Reset();
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        position = from * (1f - factor) + to * factor;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = tween.position;
        tween.to = pos;
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

/// <summary>Fades the widget on its object.</summary>
public class TweenAlpha : UITweener
{
    float mFrom = 1f;
    float mTo = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = mFrom * (1f - factor) + mTo * factor;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.mFrom = widget != null ? widget.alpha : 1f;
        tween.mTo = alpha;
        return tween;
    }
}
