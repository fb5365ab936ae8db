// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenColor): PlayForward and PlayReverse run the value from one end to the other over the duration, in unscaled time. A tween waits, disabled, until played.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public float tweenFactor;
    public bool ignoreTimeScale = true;
    float direction = 1f;
    float delayLeft;

    public UITweener() { enabled = false; }

    public float amountPerDelta { get { return duration > 0 ? 1f / duration : 1000f; } }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        delayLeft = delay;
        enabled = true;
    }

    public virtual void Update()
    {
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (delayLeft > 0) { delayLeft -= dt; return; }
        tweenFactor = Mathf.Clamp01(tweenFactor + direction * amountPerDelta * dt);
        OnUpdate(tweenFactor);
        // A tween here always stops at either end, like NGUI's Once style. NGUI also has Loop and
        // PingPong styles, an animation curve and onFinished callbacks, and none of these exist
        // here.
        if (tweenFactor == 0f || tweenFactor == 1f) enabled = false;
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            UIPanel p = (UIPanel)gameObject.components.Find(c => c is UIPanel);
            UIWidget w = (UIWidget)gameObject.components.Find(c => c is UIWidget);
            return p != null ? p.alpha : w != null ? w.alpha : 1f;
        }
        set
        {
            foreach (Component c in gameObject.components)
            {
                if (c is UIPanel p) p.alpha = value;
                if (c is UIWidget w) w.alpha = value;
            }
        }
    }

    protected override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get { UIWidget w = (UIWidget)gameObject.components.Find(c => c is UIWidget); return w != null ? w.color : Color.white; }
        set { foreach (Component c in gameObject.components) if (c is UIWidget w) w.color = value; }
    }

    protected override void OnUpdate(float factor) { value = Color.Lerp(from, to, factor); }
}
