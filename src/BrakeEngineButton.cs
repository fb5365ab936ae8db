/*
 * Toggles the engine brake on press. Switching it on lights the green LED, sets
 * botonAcelerador.engineBrakeForce to brakeEnginePower, switches the engine sound with EngineExt
 * and sends FreioMotorOn to Player. Switching it off reverses each of these steps. Awake strips
 * the component on a multiplayer server.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BrakeEngineButton : MonoBehaviour
{
    public UISprite brakeEngineSprite;

    public bool brakeEngineOn;

    public float brakeEnginePower;

    private BotonAcelerador botonAcelerador;

    private SwitchSoundEngine switchSoundEngine;

    public UISprite greenLedBE;

    public bool pressed;

    public virtual void Awake()
    {
        if (MPServer.isServerMP)
            UnityEngine.Object.Destroy(this);
    }

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed)) {
            if (brakeEngineOn) {
                brakeEngineOn = false;
                greenLedBE.enabled = false;
                brakeEngineSprite.spriteName = "BrakeEngineButtonOn";
                // Restores the value botonAcelerador holds in engineBrakeForceInit rather than a
                // value kept here.
                botonAcelerador.engineBrakeForce = botonAcelerador.engineBrakeForceInit;
                switchSoundEngine.EngineInt();
                // Unity's SendMessage calls the named method on every component of Player. With
                // default options, it logs an error if none of them defines it.
                GameObject.Find("Player").SendMessage("FreioMotorOff");
            }
            else {
                brakeEngineOn = true;
                greenLedBE.enabled = true;
                brakeEngineSprite.spriteName = "BrakeEngineButtonOff";
                // brakeEnginePower is the inspector value, so it replaces the default force for as
                // long as the brake stays on.
                botonAcelerador.engineBrakeForce = brakeEnginePower;
                switchSoundEngine.EngineExt();
                GameObject.Find("Player").SendMessage("FreioMotorOn");
            }
        }
    }

    public virtual void Main()
    {
        brakeEngineSprite = (UISprite) GetComponent(typeof(UISprite));
        // Objects are found by name, so a missing "acelerador", "EngineSlowDown" or "GreenLedBE"
        // object makes GetComponent throw.
        botonAcelerador = (BotonAcelerador) GameObject.Find("acelerador").GetComponent(typeof(BotonAcelerador));
        switchSoundEngine = (SwitchSoundEngine) GameObject.Find("EngineSlowDown").GetComponent(typeof(SwitchSoundEngine));
        greenLedBE = (UISprite) GameObject.Find("GreenLedBE").GetComponent(typeof(UISprite));
    }
}
