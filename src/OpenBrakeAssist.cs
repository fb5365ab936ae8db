using System;
using UnityEngine;

[Serializable]
public class OpenBrakeAssist : MonoBehaviour
{
    //========VARIABLES========

    //This variable is to get the configurations saved of the brakeassist:
        public BrakeAssistManager brakeAssistManager;

    //This variable is to know if pulse front;
        public bool pressed;

    //===FUNCTIONS===
    //Open the configuration of the brakeassist:
        public virtual void OnPress(object isPressed)
        {
            // The press state is stored on both press and release.
            pressed = System.Convert.ToBoolean(isPressed);
            // Brake assist data loads only on press, never on release.
            if ((bool)isPressed) brakeAssistManager.GetBrakeAssistData();
        }

    //Execute all of scripts in the beggining:
        public virtual void Main()
        {
            //This is the tree to find the script "BrakeAssistManager":
            brakeAssistManager = (BrakeAssistManager)GameObject.Find("LevelManager").GetComponent(typeof(BrakeAssistManager));
        }
}
