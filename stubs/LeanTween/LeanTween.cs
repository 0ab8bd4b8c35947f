// A small working replacement for LeanTween (global namespace, as LeanTween is), written from the
// game's calls: it tweens position, rotation and colour from their values at the start to the
// target, advanced each frame from a behaviour of its own on a kept GameObject.
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    public System.Action onComplete;

    internal GameObject target;
    internal float time;
    internal float passed;
    internal AnimationCurve ease;
    // sets the tweened value at a progress, 1 being the target
    internal System.Action<float> apply;

    public LTDescr setEase(AnimationCurve ease)
    {
        this.ease = ease;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    private static LeanTween sRunner;
    private static readonly List<LTDescr> sTweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Tween(gameObject, t.position, to, time, v => t.position = v);
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        Vector3 from = gameObject.transform.position;
        return move(gameObject, new Vector3(from.x, to, from.z), time);
    }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Tween(gameObject, t.eulerAngles, to, time, v => t.eulerAngles = v);
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Tween(gameObject, t.localEulerAngles, to, time, v => t.localEulerAngles = v);
    }

    public static LTDescr color(GameObject gameObject, Color to, float time)
    {
        Material m = gameObject.renderer.material;
        Color from = m.color;
        return Add(gameObject, time, p => m.color = p < 1 ? from + (to - from) * p : to);
    }

    public static bool isTweening(GameObject gameObject)
    {
        return sTweens.Exists(d => d.target == gameObject);
    }

    private static LTDescr Tween(GameObject gameObject, Vector3 from, Vector3 to, float time, System.Action<Vector3> set)
    {
        return Add(gameObject, time, p => set(p < 1 ? from + (to - from) * p : to));
    }

    private static LTDescr Add(GameObject target, float time, System.Action<float> apply)
    {
        if (!sRunner)
        {
            GameObject go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            sRunner = go.AddComponent<LeanTween>();
        }
        LTDescr d = new LTDescr { target = target, time = time, apply = apply };
        sTweens.Add(d);
        return d;
    }

    private void Update()
    {
        foreach (LTDescr d in sTweens.ToArray())
        {
            if (!d.target)
            {
                sTweens.Remove(d);
                continue;
            }
            d.passed += Time.deltaTime;
            float p = d.passed < d.time ? d.passed / d.time : 1;
            d.apply(p < 1 && d.ease != null ? d.ease.Evaluate(p) : p);
            if (p >= 1)
            {
                sTweens.Remove(d);
                if (d.onComplete != null)
                    d.onComplete();
            }
        }
    }
}
