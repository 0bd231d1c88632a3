// Stand-in for the LeanTween library: a small working replacement of the tweens the game uses
// (alpha, scale, move, rotateAround). Tweens advance by game time each frame through a behaviour
// of its own that outlives scene loads, and end when their object is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only pingPong exists here; LeanTween's LeanTweenType has many more ease and loop types.
/// </summary>
public enum LeanTweenType { pingPong }

public class LTDescr
{
    internal enum Kind { Alpha, Scale, Move, Rotate }
    enum Loop { None, PingPong, Repeat }

    internal GameObject target;
    internal Kind kind;
    internal Vector3 to;
    internal float time;
    Vector3 from;
    float delay;
    float elapsed;
    float amount = 1f;
    bool recursive;
    bool easePingPong;
    bool started;
    bool returning;
    Loop loop;
    int loopsLeft;

    public LTDescr setRecursive(bool useRecursion)
    {
        recursive = useRecursion;
        return this;
    }

    /// <summary>There and back for ever.</summary>
    public LTDescr setLoopPingPong()
    {
        return setLoopPingPong(-1);
    }

    /// <summary>There and back the given number of times.</summary>
    public LTDescr setLoopPingPong(int loops)
    {
        loop = Loop.PingPong;
        loopsLeft = loops;
        return this;
    }

    /// <summary>pingPong goes to the target and back within the tween's time.</summary>
    public LTDescr setEase(LeanTweenType easeType)
    {
        easePingPong = easeType == LeanTweenType.pingPong;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    /// <summary>Plays the tween the given number of times; -1 for ever.</summary>
    public LTDescr setRepeat(int repeat)
    {
        loop = Loop.Repeat;
        loopsLeft = repeat;
        return this;
    }

    /// <summary>Scales the change the tween makes.</summary>
    public LTDescr setScale(float scale)
    {
        amount = scale;
        return this;
    }

    /// <summary>Advances the tween; false once it has ended.</summary>
    internal bool Advance(float dt)
    {
        if (!target) return false;
        if (delay > 0f)
        {
            delay -= dt;
            return true;
        }
        if (!started)
        {
            from = Read();
            if (kind == Kind.Rotate) to = from + to;
            started = true;
        }
        elapsed += dt;
        float t = Math.Min(elapsed / time, 1f);
        float p = easePingPong ? 1f - Math.Abs(2f * t - 1f) : t;
        if (returning) p = 1f - p;
        Apply(from + (to - from) * (p * amount));
        if (t < 1f) return true;
        elapsed = 0f;
        if (loop == Loop.PingPong && !returning)
        {
            returning = true;
            return true;
        }
        returning = false;
        return loop != Loop.None && (loopsLeft < 0 || --loopsLeft > 0);
    }

    Vector3 Read()
    {
        switch (kind)
        {
            case Kind.Alpha:
                Graphic g = target.GetComponent<Graphic>();
                return new Vector3(g != null ? g.color.a : 1f, 0f, 0f);
            case Kind.Scale: return target.transform.localScale;
            case Kind.Move: return target.transform.position;
            default: return target.transform.localEulerAngles;
        }
    }

    void Apply(Vector3 value)
    {
        switch (kind)
        {
            case Kind.Alpha: SetAlpha(target.transform, value.x); break;
            case Kind.Scale: target.transform.localScale = value; break;
            case Kind.Move: target.transform.position = value; break;
            default: target.transform.localEulerAngles = value; break;
        }
    }

    void SetAlpha(Transform t, float alpha)
    {
        Graphic g = t.gameObject.GetComponent<Graphic>();
        if (g != null)
        {
            Color c = g.color;
            c.a = alpha;
            g.color = c;
        }
        if (recursive)
            for (int i = 0; i < t.childCount; i++) SetAlpha(t.GetChild(i), alpha);
    }
}

public static class LeanTween
{
    class Runner : MonoBehaviour
    {
        void Update()
        {
            tweens.RemoveAll(t => !t.Advance(Time.deltaTime));
        }
    }

    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static Runner runner;

    static LTDescr Add(GameObject target, LTDescr.Kind kind, Vector3 to, float time)
    {
        if (!runner)
        {
            var go = new GameObject("LeanTween");
            go.persistent = true;
            runner = go.AddComponent<Runner>();
        }
        var tween = new LTDescr { target = target, kind = kind, to = to, time = time };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Add(gameObject, LTDescr.Kind.Alpha, new Vector3(to, 0f, 0f), time);
    }

    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        return alpha(rectTransform.gameObject, to, time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, LTDescr.Kind.Scale, to, time);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, LTDescr.Kind.Move, to, time);
    }

    /// <summary>
    /// This stub adds axis times add to the local Euler angles, whereas LeanTween turns the object
    /// about the given axis; the two agree only for a single unit axis.
    /// </summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        return Add(gameObject, LTDescr.Kind.Rotate, axis * add, time);
    }
}
