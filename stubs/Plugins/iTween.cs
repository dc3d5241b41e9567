// Stand-in for the iTween tween plug-in; not the plug-in's code: a plain working replacement
// written from the project's calls. Each tween is an iTween component on the target, moved on in
// Update by Time.deltaTime and ending exactly on its target; a new tween of the same kind on the
// same object replaces the running one.
using System;
using Random = UnityEngine.Random;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, pingPong }

    string kind;
    Vector3 from, to;
    Quaternion startRotation;
    float time = 1f, elapsed;
    bool linear, local, back;
    LoopType loopType;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // An odd last argument is dropped here, while iTween's Hash logs an error and returns null
        // when given an odd number of arguments.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, "scale", args);
        t.from = target.transform.localScale;
        t.to = (Vector3)args["scale"];
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    // "x"/"y"/"z" are whole turns about the object's own axes.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, "rotate", args);
        t.startRotation = target.transform.localRotation;
        t.to = new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f)) * 360f;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, "move", args);
        t.local = args["islocal"] is bool b && b;
        t.from = t.local ? target.transform.localPosition : target.transform.position;
        t.to = (Vector3)args["position"];
    }

    // Random offsets within ±amount around the start position, ending on it.
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween running = Running(target, "shake");
        Vector3 start = running != null ? running.from : target.transform.position;
        iTween t = Launch(target, "shake", Hash("time", time));
        t.from = start;
        t.to = amount;
    }

    static float Num(Hashtable args, string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static iTween Running(GameObject target, string kind)
    {
        foreach (iTween t in target.GetComponents<iTween>())
            if (t.enabled && t.kind == kind) return t;
        return null;
    }

    /// <summary>
    /// Only time, easetype and looptype are read here, plus the keys each caller reads itself;
    /// other keys such as delay or oncomplete, which iTween honours, are ignored.
    /// </summary>
    static iTween Launch(GameObject target, string kind, Hashtable args)
    {
        for (iTween old = Running(target, kind); old != null; old = Running(target, kind))
        {
            old.enabled = false;
            Destroy(old);
        }
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.time = Num(args, "time", 1f);
        // Any easetype other than the string "linear" runs as easeOutExpo here, whereas iTween
        // applies each of its named ease curves.
        t.linear = "linear".Equals(args["easetype"]);
        t.loopType = args["looptype"] is LoopType l ? l : LoopType.none;
        return t;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
        if (k < 1f)
        {
            float e = linear ? k : 1f - (float)Math.Pow(2.0, -10.0 * k); // iTween's default easeOutExpo
            Apply(back ? 1f - e : e, false);
            return;
        }
        Apply(back ? 0f : 1f, true);
        if (loopType == LoopType.none)
        {
            enabled = false;
            Destroy(this);
            return;
        }
        elapsed = 0f;
        if (loopType == LoopType.pingPong) back = !back;
    }

    void Apply(float e, bool end)
    {
        switch (kind)
        {
            case "scale": transform.localScale = from + (to - from) * e; break;
            case "rotate": transform.localRotation = startRotation * Quaternion.Euler(to.x * e, to.y * e, to.z * e); break;
            case "move":
                if (local) transform.localPosition = from + (to - from) * e;
                else transform.position = from + (to - from) * e;
                break;
            case "shake":
                transform.position = end ? from : from + new Vector3(Random.Range(-to.x, to.x), Random.Range(-to.y, to.y), Random.Range(-to.z, to.z));
                break;
        }
    }
}
