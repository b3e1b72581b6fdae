// Stand-in for the LeanTween tweening library: the calls the game makes, written from its callers. Tweens run
// frame by frame on game time with the easings named; onComplete fires at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBack, easeOutBounce }

public class LTDescr
{
    public Action onComplete;
    internal GameObject target;
    internal Vector3 from, to;
    internal Action<Vector3> apply;
    internal float time, passed;
    internal LeanTweenType ease;

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

    /// <summary>Moves on by a frame and tells whether the tween has ended.</summary>
    internal bool Step()
    {
        passed += Time.deltaTime;
        float r = Mathf.Clamp01(passed / time);
        apply(from + (to - from) * Ease(r));
        return r >= 1;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutBack:
                t -= 1;
                return t * t * (2.70158f * t + 1.70158f) + 1;
            case LeanTweenType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
        }
        return t;
    }
}

/// <summary>Also the runner: one kept object whose Update moves every tween on.</summary>
public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) => scale(rectTransform.gameObject, to, time);

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, gameObject.transform.localScale, to, time, v => gameObject.transform.localScale = v);
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, t.position, new Vector3(to, 0), time, v => t.position = new Vector3(v.x, t.position.y, t.position.z));
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, t.localPosition, new Vector3(0, to), time, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z));
    }

    public static bool isTweening(GameObject gameObject) => tweens.Exists(d => d.target == gameObject);

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        if (!runner)
        {
            tweens.Clear();
            var o = new GameObject("~LeanTween");
            DontDestroyOnLoad(o);
            runner = o.AddComponent<LeanTween>();
        }
        var d = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!d.target) tweens.Remove(d);
            else if (d.Step())
            {
                tweens.Remove(d);
                if (d.onComplete != null) d.onComplete();
            }
        }
    }
}
