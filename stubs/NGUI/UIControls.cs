// Stand-in for NGUI's controls (UIProgressBar, UISlider, UIToggle, UIInput, UIAnchor, UIButton): values kept; a change of a bar's or toggle's value calls onChange, the link the scene makes to a game method; a toggle switched on turns off the others of its group; a click switches a toggle (a radio one only on) and calls a button's onClick link; a field's submit (the host's) calls its onSubmit link.
using System;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public Action onChange;
    float current = 1f;

    public float value
    {
        get { return current; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == current) return;
            current = v;
            if (onChange != null) onChange();
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIToggle : MonoBehaviour
{
    public int group;
    public Action onChange;
    bool isActive;

    public bool value
    {
        get { return isActive; }
        set
        {
            if (value == isActive) return;
            if (value && group != 0)
                foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle)))
                    if (other != this && other.group == group) other.value = false;
            isActive = value;
            if (onChange != null) onChange();
        }
    }

    void OnClick() { if (enabled && (group == 0 || !value)) value = !value; }
}

public class UIInput : MonoBehaviour
{
    public string value = "";
    public Action onSubmit;
}

public class UIAnchor : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
    public Action onClick;

    void OnClick() { if (enabled && onClick != null) onClick(); }
}
