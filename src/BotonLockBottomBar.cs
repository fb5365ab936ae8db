/*
 * Each press flips locked, switches the padlock sprite to match, and calls Lock or Unlock on
 * controlBottomBar. Main takes the sprite from this same object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonLockBottomBar : MonoBehaviour
{
    public bool locked;

    public UISprite lockedSprite;

    public ControlBottomBar controlBottomBar;

    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        // Acts only on press, so a release leaves the lock state alone.
        if (RuntimeServices.ToBool(isPressed)) {
            if (locked) {
                locked = false;
                lockedSprite.spriteName = "CandadoUnLock";
                // Sprite and state always change together, keeping the icon in step with the bar.
                controlBottomBar.Unlock();
            }
            else {
                locked = true;
                lockedSprite.spriteName = "CandadoLock";
                controlBottomBar.Lock();
            }
        }
    }

    public virtual void Main()
    {
        lockedSprite = (UISprite) GetComponent(typeof(UISprite));
    }
}
