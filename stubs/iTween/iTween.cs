// Working replacement for the iTween tween library: moves and turns objects over frames on scaled time
// (MoveTo, RotateTo in world or local space, RotateBy that can loop), linear in time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, loop }

    enum Kind { Move, Rotate, RotateBy }

    Kind kind;
    Vector3 from, to;
    bool local, looping;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.position, end = args.ContainsKey("position") ? (Vector3)args["position"] : start;
        if (args.ContainsKey("y")) end.y = Convert.ToSingle(args["y"]);
        Launch(target, Kind.Move, start, end, args);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 start = isLocal ? target.transform.localEulerAngles : target.transform.eulerAngles;
        Vector3 end = (Vector3)args["rotation"];
        end = new Vector3(Mathf.LerpAngle(start.x, end.x, 1), Mathf.LerpAngle(start.y, end.y, 1), Mathf.LerpAngle(start.z, end.z, 1));
        Launch(target, Kind.Rotate, start, end, args).local = isLocal;
    }

    /// <summary>Turns by the given degrees per axis ("x", "y", "z") over its time.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 amount = new Vector3(Amount(args, "x"), Amount(args, "y"), Amount(args, "z"));
        Launch(target, Kind.RotateBy, target.transform.localEulerAngles, amount, args).local = true;
    }

    static float Amount(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

    static iTween Launch(GameObject target, Kind kind, Vector3 start, Vector3 end, Hashtable args)
    {
        foreach (Component c in target.components.ToArray())
            if (c is iTween old && (old.kind == Kind.Move) == (kind == Kind.Move)) { old.enabled = false; Destroy(old); }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = start;
        tween.to = end;
        // Only "time" is read for timing; a "delay" entry is ignored here, while iTween waits that
        // long before starting the tween.
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.looping = args.ContainsKey("loopType") && (LoopType)args["loopType"] == LoopType.loop;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Progress is linear in scaled time and any "easetype" entry is ignored, whereas iTween's
        // own default ease is easeOutExpo.
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(t);
        if (t < 1) return;
        if (looping)
        {
            elapsed = 0;
            if (kind == Kind.RotateBy) from = transform.localEulerAngles;
        }
        else Destroy(this);
    }

    void Apply(float t)
    {
        if (kind == Kind.Move) { transform.position = Vector3.Lerp(from, to, t); return; }
        Vector3 angles = kind == Kind.RotateBy ? from + to * t : Vector3.Lerp(from, to, t);
        if (local) transform.localEulerAngles = angles;
        else transform.eulerAngles = angles;
    }
}
