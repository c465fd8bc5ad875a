// Stand-in for the LeanTween tweening library: move (a GameObject's world position, a
// RectTransform's anchoredPosition), scale, cancel and isTweening, with eases, delays, start and
// complete callbacks, ping-pong loops and unscaled ("estimated") time. The engine stand-in steps
// the tweens once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine, easeInBack, easeOutBack, easeInOutBack, easeOutElastic, easeOutBounce, pingPong }

public class LTDescr
{
    internal GameObject target;
    internal Func<Vector3> get;
    internal Action<Vector3> set;
    internal Vector3 from, to;
    internal float duration, delay, passed;
    internal bool started, pingPong, unscaled, backwards;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action onStart, onComplete;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }

    // Returns true when the tween has ended.
    internal bool Step()
    {
        float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            delay -= dt;
            if (delay > 0f) return false;
            started = true;
            from = get();
            onStart?.Invoke();
            dt = -delay;
        }
        passed += dt;
        float ratio = duration <= 0f ? 1f : Mathf.Clamp01(passed / duration);
        float eased = Ease(ease, backwards ? 1f - ratio : ratio);
        set(from + (to - from) * eased);
        if (ratio < 1f) return false;
        if (pingPong)
        {
            backwards = !backwards;
            passed = 0f;
            return false;
        }
        return true;
    }

    static float Ease(LeanTweenType type, float t)
    {
        const float c1 = 1.70158f;
        switch (type)
        {
            case LeanTweenType.easeOutQuad: return 1 - (1 - t) * (1 - t);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
            case LeanTweenType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
            case LeanTweenType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            case LeanTweenType.easeInOutSine: return -((float)Math.Cos(Math.PI * t) - 1) / 2;
            case LeanTweenType.easeInBack: return (c1 + 1) * t * t * t - c1 * t * t;
            case LeanTweenType.easeOutBack: return 1 + (c1 + 1) * (float)Math.Pow(t - 1, 3) + c1 * (float)Math.Pow(t - 1, 2);
            case LeanTweenType.easeInOutBack:
                return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((c1 * 1.525f + 1) * 2 * t - c1 * 1.525f)) / 2
                    : (float)(Math.Pow(2 * t - 2, 2) * ((c1 * 1.525f + 1) * (t * 2 - 2) + c1 * 1.525f) + 2) / 2;
            case LeanTweenType.easeOutElastic:
                return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
            case LeanTweenType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5 / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            default: return t;
        }
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
    {
        var d = new LTDescr { target = target, get = get, set = set, to = to, duration = time };
        tweens.Add(d);
        return d;
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) =>
        Add(gameObject, () => gameObject.transform.position, v => gameObject.transform.position = v, to, time);

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) =>
        Add(rectTrans.gameObject, () => rectTrans.anchoredPosition3D, v => rectTrans.anchoredPosition3D = v, to, time);

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        Add(gameObject, () => gameObject.transform.localScale, v => gameObject.transform.localScale = v, to, time);

    public static bool isTweening(GameObject gameObject) => tweens.Any(t => ReferenceEquals(t.target, gameObject));

    public static void cancel(GameObject gameObject) => tweens.RemoveAll(t => ReferenceEquals(t.target, gameObject));

    internal static void Update()
    {
        foreach (LTDescr t in tweens.ToList())
        {
            if (!tweens.Contains(t)) continue;
            if (t.target == null) { tweens.Remove(t); continue; }
            if (!t.Step()) continue;
            tweens.Remove(t);
            t.onComplete?.Invoke();
        }
    }
}
