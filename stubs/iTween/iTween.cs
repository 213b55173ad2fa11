// A replacement for iTween, written from the scripts' calls: tweens of position, scale and rotation, a dying shake
// and a camera fade, run by an iTween component on the moving object over scaled game time (a paused game holds them).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private enum Kind { Move, Scale, Rotate, Shake, Fade }

    private class Tween
    {
        public Kind kind;
        public Vector3[] points;
        public Vector3 from, to;
        public float time = 1, delay, elapsed;
        public bool pingpong, begun;
        public string onComplete, onUpdate;
        public GameObject completeTarget;
    }

    private static GameObject fade;
    private readonly List<Tween> tweens = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));

    /// <summary>Keys: x, y, z (the axes given), path (through each point in turn), time, delay, looptype "pingpong",
    /// oncomplete with oncompletetarget (else the moving object), onupdate.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        Tween t = Make(Kind.Move, args);
        t.onUpdate = args["onupdate"] as string;
        if (args["path"] is Vector3[] path) t.points = path;
        else t.to = Axes(args, target.transform.position);
        Add(target, t);
    }

    /// <summary>Starts at the values given and moves back to where the object is.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        Tween t = Make(Kind.Move, args);
        t.to = target.transform.position;
        target.transform.position = Axes(args, t.to);
        Add(target, t);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time) => Add(target, new Tween { kind = Kind.Scale, to = scale, time = time });

    public static void RotateTo(GameObject target, Vector3 euler, float time) => Add(target, new Tween { kind = Kind.Rotate, to = euler, time = time });

    /// <summary>Shakes by up to the amount in degrees, dying out over the time, then returns to the start.</summary>
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) => Add(target, new Tween { kind = Kind.Shake, to = amount, time = time });

    /// <summary>An overlay for fades, clear until a fade starts.</summary>
    public static GameObject CameraFadeAdd()
    {
        fade = new GameObject("iTween Camera Fade");
        GUITexture overlay = fade.AddComponent<GUITexture>();
        overlay.pixelInset = new Rect(0, 0, Host.ScreenWidth, Host.ScreenHeight);
        overlay.color = new Color(0, 0, 0, 0);
        overlay.enabled = false;
        return fade;
    }

    /// <summary>The overlay starts at the amount of opacity and clears over the time.</summary>
    public static void CameraFadeFrom(Hashtable args)
    {
        if (!fade) CameraFadeAdd();
        args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        Tween t = Make(Kind.Fade, args);
        t.from = new Vector3(Convert.ToSingle(args["amount"]), 0, 0);
        Add(fade, t);
    }

    private static Tween Make(Kind kind, Hashtable args) => new Tween
    {
        kind = kind,
        time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1,
        delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0,
        pingpong = "pingpong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase),
        onComplete = args["oncomplete"] as string,
        completeTarget = args["oncompletetarget"] as GameObject,
    };

    private static Vector3 Axes(Hashtable args, Vector3 v)
    {
        if (args["position"] is Vector3 p) return p;
        if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    /// <summary>A new tween replaces the object's running one of the same kind.</summary>
    private static void Add(GameObject target, Tween t)
    {
        iTween runner = target.GetComponent(typeof(iTween)) as iTween ?? target.AddComponent<iTween>();
        runner.tweens.RemoveAll(x => x.kind == t.kind);
        runner.tweens.Add(t);
    }

    public void Update()
    {
        foreach (Tween t in tweens.ToArray())
        {
            if (t.delay > 0)
            {
                t.delay -= Time.deltaTime;
                continue;
            }
            if (!t.begun) Begin(t);
            t.elapsed += Time.deltaTime;
            float p = t.time > 0 ? t.elapsed / t.time : 1;
            bool done = !t.pingpong && p >= 1;
            if (t.pingpong) p = p % 2 > 1 ? 2 - p % 2 : p % 2;
            Apply(t, Mathf.Clamp01(p));
            if (t.onUpdate != null) gameObject.SendMessage(t.onUpdate);
            if (!done) continue;
            tweens.Remove(t);
            if (t.kind == Kind.Shake) transform.rotation = Quaternion.Euler(t.from);
            if (t.onComplete != null) (t.completeTarget ? t.completeTarget : gameObject).SendMessage(t.onComplete);
        }
    }

    private void Begin(Tween t)
    {
        t.begun = true;
        if (t.kind == Kind.Move && t.points != null)
        {
            List<Vector3> points = new List<Vector3> { transform.position };
            points.AddRange(t.points);
            t.points = points.ToArray();
        }
        else if (t.kind == Kind.Move) t.from = transform.position;
        else if (t.kind == Kind.Scale) t.from = transform.localScale;
        else if (t.kind == Kind.Rotate || t.kind == Kind.Shake) t.from = transform.localEulerAngles;
    }

    private void Apply(Tween t, float p)
    {
        switch (t.kind)
        {
            case Kind.Move:
                if (t.points == null) transform.position = Vector3.Lerp(t.from, t.to, p);
                else
                {
                    float s = p * (t.points.Length - 1);
                    int i = Math.Min((int)s, t.points.Length - 2);
                    transform.position = Vector3.Lerp(t.points[i], t.points[i + 1], s - i);
                }
                break;
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(t.from, t.to, p);
                break;
            case Kind.Rotate:
                transform.localEulerAngles = Vector3.Lerp(t.from, t.to, p);
                break;
            case Kind.Shake:
                Vector3 a = t.to * (1 - p);
                transform.localEulerAngles = t.from + new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));
                break;
            case Kind.Fade:
                GUITexture overlay = (GUITexture)GetComponent(typeof(GUITexture));
                overlay.color = new Color(0, 0, 0, t.from.x * (1 - p));
                overlay.enabled = overlay.color.a > 0;
                break;
        }
    }
}

/// <summary>A named path of nodes, registered when it wakes, so that GetPath finds the loaded scene's path.</summary>
public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
    public string pathName = string.Empty;
    public Vector3[] nodes = new Vector3[0];

    public void Awake() => paths[pathName] = this;

    public static Vector3[] GetPath(string requestedName) =>
        paths.TryGetValue(requestedName, out iTweenPath path) && path ? path.nodes : null;
}
