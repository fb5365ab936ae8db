using System;
using UnityEngine;

/// <summary>
/// A black panel over the screen. timerFadeIn is its opacity: 1 when the scene opens, it falls by
/// fadeSpeed a second to 0 so the scene fades in, and once fadeOut is set it rises back to 1 so
/// the scene fades out (BotonMainMenu3D waits for that before it loads the next scene). RotableGui
/// draws the steering wheel at 0.5 minus it.
/// </summary>
[Serializable]
public class FadePanel : MonoBehaviour
{
    public UIPanel panel;
    public bool fadeOut;
    public float timerFadeIn;
    public float fadeSpeed;

    public FadePanel()
    {
        timerFadeIn = 1;
        fadeSpeed = 0.5f;
    }

    public virtual void FixedUpdate()
    {
        if (fadeOut)
            timerFadeIn = Mathf.Min(1, timerFadeIn + fadeSpeed * Time.deltaTime);
        else
            timerFadeIn = Mathf.Max(0, timerFadeIn - fadeSpeed * Time.deltaTime);
        if ((bool)panel)
            panel.alpha = timerFadeIn;
    }

    public virtual void Main()
    {
        if (!(bool)panel)
            panel = (UIPanel)GetComponent(typeof(UIPanel));
    }
}
