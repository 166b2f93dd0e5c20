// Stand-in for the iTween tween library: MoveTo, ScaleTo, RotateTo and ColorTo move the value from
// where it is to the target in the engine stand-in's frames, ending exactly on the target after
// "time" (0 snaps at once). A new tween of the same kind on the same object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBounce
    }

    string kind;
    double start;
    float time;
    EaseType ease;
    Action<float> apply;
    bool done;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) =>
        Tween(target, "move", args, target.transform.position, (Vector3)args["position"], v => target.transform.position = v);

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Tween(target, "scale", args, target.transform.localScale, (Vector3)args["scale"], v => target.transform.localScale = v);

    public static void RotateTo(GameObject target, Hashtable args) =>
        Tween(target, "rotate", args, target.transform.eulerAngles, (Vector3)args["rotation"], v => target.transform.eulerAngles = v);

    /// <summary>Tweens the colour of the object's SpriteRenderer.</summary>
    public static void ColorTo(GameObject target, Hashtable args)
    {
        SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
        Color from = renderer.color, to = (Color)args["color"];
        Begin(target, "color", args, p => renderer.color = p >= 1 ? to : from + (to - from) * p);
    }

    static void Tween(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> set) =>
        Begin(target, kind, args, p => set(p >= 1 ? to : from + (to - from) * p));

    static void Begin(GameObject target, string kind, Hashtable args, Action<float> apply)
    {
        iTween tween = target.components.Find(c => c is iTween t && t.kind == kind && !t.done) as iTween ?? target.AddComponent<iTween>();
        tween.kind = kind;
        tween.apply = apply;
        tween.start = Time.now;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        if (tween.time <= 0)
        {
            tween.Finish();
        }
    }

    void Update()
    {
        if (done)
        {
            return;
        }
        // Counts as the coroutines do, so a wait as long as the tween finds it ended.
        float p = Mathf.Clamp01((float)((Time.now - start + 1e-4) / time));
        if (p >= 1)
        {
            Finish();
        }
        else
        {
            apply(ease == EaseType.linear ? p : Bounce(p));
        }
    }

    void Finish()
    {
        apply(1);
        done = true;
        Destroy(this);
    }

    /// <summary>Ease out with bounces, ending at 1.</summary>
    static float Bounce(float p)
    {
        const float k = 7.5625f, d = 2.75f;
        if (p < 1 / d)
        {
            return k * p * p;
        }
        if (p < 2 / d)
        {
            p -= 1.5f / d;
            return k * p * p + 0.75f;
        }
        if (p < 2.5f / d)
        {
            p -= 2.25f / d;
            return k * p * p + 0.9375f;
        }
        p -= 2.625f / d;
        return k * p * p + 0.984375f;
    }
}
