// A working replacement for the LeanTween library, with only value(GameObject, Vector2, Vector2, float)
// and setOnUpdate: a linear tween moved on each frame by Time.deltaTime.
using System;
using System.Collections;
using UnityEngine;

public class LTDescr
{
    internal Action<Vector2> onUpdate;

    public LTDescr setOnUpdate(Action<Vector2> onUpdate) { this.onUpdate = onUpdate; return this; }
}

public static class LeanTween
{
    public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time)
    {
        var tween = new LTDescr();
        Engine.StartCoroutine(gameObject, Run(tween, from, to, time));
        return tween;
    }

    static IEnumerator Run(LTDescr tween, Vector2 from, Vector2 to, float time)
    {
        for (float t = 0; t < time;)
        {
            yield return null;
            t += Time.deltaTime;
            float k = Math.Min(t / time, 1);
            tween.onUpdate?.Invoke(new Vector2(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k));
        }
    }
}
