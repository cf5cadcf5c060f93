// Stand-in for the iTween tweening package, written here from the game's calls: RotateTo and
// MoveTo move an object's angles or position linearly over engine frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    Hashtable args;
    bool rotate, local, pingPong;
    Vector3 from, change;
    float elapsed, duration;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, true);

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.rotate = rotate;
        tween.local = args["islocal"] is bool islocal && islocal;
        tween.pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.from = tween.Current;
        var change = new float[3];
        var keys = new[] { "x", "y", "z" };
        for (var i = 0; i < 3; i++)
        {
            var to = args.ContainsKey(keys[i]) ? Convert.ToSingle(args[keys[i]]) : tween.from[i];
            // A rotation takes the shorter way round.
            change[i] = rotate ? Mathf.DeltaAngle(tween.from[i], to) : to - tween.from[i];
        }
        tween.change = new Vector3(change[0], change[1], change[2]);
    }

    Vector3 Current
    {
        get => rotate ? (local ? transform.localEulerAngles : transform.eulerAngles) : (local ? transform.localPosition : transform.position);
        set
        {
            if (rotate && local) transform.localEulerAngles = value;
            else if (rotate) transform.eulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    /// <summary>
    /// Unlike iTween, this stub never reads the easetype or delay entries, so every tween starts on
    /// its first frame and moves linearly. iTween itself eases by default (easeOutExpo) and honours
    /// a delay.
    /// </summary>
    void Update()
    {
        elapsed += Time.deltaTime;
        var progress = Mathf.Min(elapsed / duration, pingPong ? 2 : 1);
        Current = from + change * (progress > 1 ? 2 - progress : progress);
        if (pingPong && progress >= 2) elapsed = 0;
        if (pingPong || progress < 1) return;
        Destroy(this);
        if (args["oncomplete"] is string message) gameObject.SendMessage(message);
    }
}
