// Replacement of iTween, written from the game's calls: moves a GameObject over game time (linear).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 mTarget;
    bool mAdd, mLocal, mStarted;
    float mTime, mDelay, mElapsed;
    Vector3 mFrom;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, position, false, false, time, 0f);
    }

    /// <summary>Keys used: position, time, delay, islocal.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, (Vector3)args["position"], false, args["islocal"] is bool local && local,
            Num(args, "time", 1f), Num(args, "delay", 0f));
    }

    public static void MoveAdd(GameObject target, Vector3 amount, float time)
    {
        Launch(target, amount, true, false, time, 0f);
    }

    /// <summary>Fades renderers' materials; NGUI widgets have none, so there is nothing to fade.</summary>
    public static void FadeTo(GameObject target, Hashtable args) { }

    static float Num(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void Launch(GameObject go, Vector3 target, bool add, bool local, float time, float delay)
    {
        iTween tween = go.AddComponent<iTween>();
        tween.mTarget = target;
        tween.mAdd = add;
        tween.mLocal = local;
        tween.mTime = time;
        tween.mDelay = delay;
    }

    Vector3 Position
    {
        get { return mLocal ? transform.localPosition : transform.position; }
        set { if (mLocal) transform.localPosition = value; else transform.position = value; }
    }

    void Update()
    {
        mElapsed += Time.deltaTime;
        if (mElapsed < mDelay) return;
        if (!mStarted)
        {
            mStarted = true;
            mFrom = Position;
            if (mAdd) mTarget = mFrom + mTarget;
        }
        // Progress here is linear in time, while iTween's default ease type is easeOutExpo.
        float t = mTime > 0f ? Mathf.Clamp01((mElapsed - mDelay) / mTime) : 1f;
        Position = mFrom * (1f - t) + mTarget * t;
        if (t >= 1f) Destroy(this);
    }
}
