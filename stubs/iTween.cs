// Stand-in for iTween, the tween asset that no registry serves: only the members the scripts call.
// Each tween jumps to its end state at once; ScaleFrom and PunchScale end where they began, so they change nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInBack, easeInOutSine }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // the callers pass "x", "y" and "alpha" as int, float or double
    static float Get(Hashtable args, string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var p = target.transform.position;
        // A "z" argument is ignored here, unlike iTween, which also moves z.
        target.transform.position = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), p.z);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var s = target.transform.localScale;
        target.transform.localScale = new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), s.z);
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        foreach (var element in target.GetComponentsInChildren<GUIElement>()) element.color.a = Get(args, "alpha", element.color.a);
    }

    public static void ScaleFrom(GameObject target, Hashtable args) { }

    public static void PunchScale(GameObject target, Hashtable args) { }
}
