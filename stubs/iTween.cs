// Stand-in for the iTween tweening library: MoveTo, ScaleTo and RotateTo as linear tweens over the
// engine's frames, with delay, islocal, pingPong loops and the oncomplete message. It runs as a
// component on the tweened object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only these three ease names exist here, and Update never reads an easetype argument, so
    /// every tween is linear; iTween has many more ease types and eases by the one given.
    /// </summary>
    public enum EaseType { linear, easeInBounce, easeInOutBounce }
    public enum LoopType { none, pingPong }

    class Tween
    {
        public string kind;
        public Hashtable args;
        public float delay, time, elapsed;
        public bool running;
        public Vector3 from, to;
    }

    readonly List<Tween> tweens = new List<Tween>();

    /// <summary>Keys are case-insensitive.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }

    static void Add(GameObject target, string kind, Hashtable args)
    {
        var runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        runner.tweens.Add(new Tween { kind = kind, args = args, delay = Number(args, "delay", 0), time = Number(args, "time", 1) });
    }

    static float Number(Hashtable args, string key, float absent) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;

    void Update()
    {
        foreach (var t in tweens.ToArray())
        {
            if (!tweens.Contains(t)) continue;
            if (t.delay > 0)
            {
                t.delay -= Engine.FrameTime;
                continue;
            }
            if (!t.running) Begin(t);
            t.elapsed += Engine.FrameTime;
            bool loop = Equals(t.args["looptype"], LoopType.pingPong);
            float phase = t.time > 0 ? t.elapsed / t.time : 1, part = loop ? 1 - Math.Abs(phase % 2 - 1) : Math.Min(1, phase);
            Apply(t, new Vector3(t.from.x + (t.to.x - t.from.x) * part, t.from.y + (t.to.y - t.from.y) * part, t.from.z + (t.to.z - t.from.z) * part));
            if (loop || phase < 1) continue;
            tweens.Remove(t);
            if (t.args["oncomplete"] is string message)
                (t.args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
        }
    }

    /// <summary>From the value at the start, after the delay; a tween that starts ends any running tween of its kind.</summary>
    void Begin(Tween t)
    {
        tweens.RemoveAll(o => o.running && o.kind == t.kind);
        t.running = true;
        bool local = t.kind == "move" && Equals(t.args["islocal"], true);
        t.from = t.kind == "scale" ? transform.localScale : t.kind == "rotate" ? transform.eulerAngles : local ? transform.localPosition : transform.position;
        // A scale target comes only from a Vector3 under the scale key here, unlike iTween's
        // ScaleTo, which also takes x, y and z keys.
        t.to = t.kind == "scale" ? (Vector3)t.args["scale"]
            : new Vector3(Number(t.args, "x", t.from.x), Number(t.args, "y", t.from.y), Number(t.args, "z", t.from.z));
    }

    void Apply(Tween t, Vector3 value)
    {
        if (t.kind == "scale") transform.localScale = value;
        else if (t.kind == "rotate") transform.eulerAngles = value;
        else if (Equals(t.args["islocal"], true)) transform.localPosition = value;
        else transform.position = value;
    }
}
