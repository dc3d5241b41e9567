// Stand-in for the LeanTween tween plug-in; not the plug-in's code: a plain working replacement
// written from the project's calls. A tween is an LTDescr component on the target, moved on in
// Update by Time.deltaTime and ending exactly on its target (or ping-ponging forever); a new
// tween on the same object replaces the running one.
using System;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutSine }

public static class LeanTween
{
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        foreach (LTDescr old in gameObject.GetComponents<LTDescr>())
            if (old.enabled) { old.enabled = false; UnityEngine.Object.Destroy(old); }
        LTDescr d = gameObject.AddComponent<LTDescr>();
        d.from = gameObject.transform.localPosition.y;
        d.to = to;
        d.time = time;
        return d;
    }
}

public class LTDescr : MonoBehaviour
{
    internal float from, to, time, elapsed;
    LeanTweenType ease = LeanTweenType.linear;
    bool pingPong, back;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
        float e = ease == LeanTweenType.easeInOutSine ? (1f - (float)Math.Cos(Math.PI * k)) * 0.5f : k;
        if (k >= 1f) e = 1f;
        Vector3 p = transform.localPosition;
        p.y = back ? to + (from - to) * e : from + (to - from) * e;
        transform.localPosition = p;
        if (k < 1f) return;
        if (!pingPong)
        {
            enabled = false;
            Destroy(this);
            return;
        }
        elapsed = 0f;
        back = !back;
    }
}
