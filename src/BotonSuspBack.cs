/*
 * Back button of the suspension editor: on press down it calls CloseSusp on the SuspManagerMenu
 * that Main finds on LevelManager.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonSuspBack : MonoBehaviour
{
    public SuspManagerMenu suspManagerMenu;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
            suspManagerMenu.CloseSusp();

    }

    public virtual void Main()
    {
        suspManagerMenu = ((SuspManagerMenu) GameObject.Find(@"LevelManager").GetComponent(typeof(SuspManagerMenu)));
    }

}
