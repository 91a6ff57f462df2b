// Stand-ins for two tween libraries: NGUI's TweenRotation with its EventDelegate, and ZTween's moveTo.
// Both move their object frame by frame on the game clock, then call back.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    private readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }
    public void Execute() { callback(); }
}

/// <summary>Turns localEulerAngles from from to to over duration along the curve, then fires onFinished once.
/// callWhenFinished names the same method for the engine's messages and is not called again.</summary>
public class TweenRotation : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    public AnimationCurve animationCurve = new AnimationCurve(new[] { 0f, 1f }, new[] { 0f, 1f });
    public string callWhenFinished;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;

    public void Play(bool forward)
    {
        factor = 0f;
        enabled = true;
        transform.localEulerAngles = from;
    }

    private void Update()
    {
        factor = Math.Min(1f, factor + Time.deltaTime / duration);
        transform.localEulerAngles = Vector3.Lerp(from, to, animationCurve.Evaluate(factor));
        if (factor < 1f) return;
        enabled = false;
        foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
    }
}

public class ZTween
{
    private static ZTweenRunner runner;
    private readonly GameObject target;
    private Vector3 start, end;
    private float seconds, elapsed;
    private Action done;

    private ZTween(GameObject target) { this.target = target; }

    public static ZTween use(GameObject target) { return new ZTween(target); }

    /// <summary>Moves localPosition there over the seconds; a new move of the same object replaces the old one.</summary>
    public ZTween moveTo(Vector3 position, float seconds)
    {
        if (runner == null) runner = new GameObject("ZTween").AddComponent<ZTweenRunner>();
        start = target.transform.localPosition;
        end = position;
        this.seconds = seconds;
        runner.tweens.RemoveAll(t => t.target == target);
        runner.tweens.Add(this);
        return this;
    }

    public ZTween call(Action callback) { done = callback; return this; }

    internal bool Step(float dt)
    {
        elapsed += dt;
        target.transform.localPosition = Vector3.Lerp(start, end, Math.Min(1f, elapsed / seconds));
        if (elapsed < seconds) return false;
        done?.Invoke();
        return true;
    }

    public class ZTweenRunner : MonoBehaviour
    {
        internal readonly List<ZTween> tweens = new List<ZTween>();

        private void Update()
        {
            foreach (ZTween t in tweens.ToArray())
            {
                if (t.target == null || t.Step(Time.deltaTime)) tweens.Remove(t);
            }
        }
    }
}
