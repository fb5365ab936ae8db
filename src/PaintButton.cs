using System;
using UnityEngine;

[Serializable]
public class PaintButton : MonoBehaviour
{
    //========VARIABLES========

    //This variables are to save the information of all of textures to save:
        private ModsManagerMenu modsManagerMenu;
        //This variable is to disable this button:
            [HideInInspector]
                public ButtonApplyMods buttonApplyMods;

        //This variable is to know if pulse front;
            public bool pressed;

    //===FUNCTIONS===
    //This function is to save and call the texture that the player did in the shop:
        public virtual void OnPress(object isPressed)
        {
            // The flag follows the button state on both press and release.
            pressed = System.Convert.ToBoolean(isPressed);
            if ((bool)isPressed)
            {
                // The folder is made before the saved textures are read, so the read has a place
                // to look in.
                modsManagerMenu.CreateDir();
                modsManagerMenu.GetSavedTex();
                // The apply button is disabled after loading, so the same mods cannot be applied
                // twice from this press.
                buttonApplyMods.DisableButton();
            }
        }

    //This function execute all of scripts in the beggining:
        public virtual void Main()
        {
            //This is the tree to find the script "ModsManagerMenu":
            modsManagerMenu = (ModsManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerMenu));

            //This is the tree to find the script "ButtonApplyMods":
            buttonApplyMods = (ButtonApplyMods)GameObject.Find("ButtonApplyMods").GetComponent(typeof(ButtonApplyMods));
        }
}
