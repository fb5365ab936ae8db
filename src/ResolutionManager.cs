/*
 * Shows the current screen resolution on a UI label at startup.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ResolutionManager : MonoBehaviour
{
    public UILabel display;

    public virtual void Start()
    {
        // Boo runtime addition concatenates the text with width and height.
        display.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Resolucion ", Screen.width), " x "), Screen.height);
    }

    public virtual void Main()
    {
        display = (UILabel)GameObject.Find("Display").GetComponent(typeof(UILabel));
    }
}
