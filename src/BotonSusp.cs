/*
 * Suspension menu button: on press down it refuses while a mission is active and otherwise
 * switches the menu to the suspension editor. Main looks up all five collaborators by object name,
 * including the apply button, which is public but hidden from the Inspector.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonSusp : MonoBehaviour
{
    SuspManagerMenu suspManagerMenu;
    MenuManager menuManager;
    PanelsManager panelsManager;
    CamaraManagerMenu camaraManagerMenu;
    [HideInInspector]
    public ButtonApplySusp buttonApplySusp;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
            if (menuManager.isInMission == true)
                CantChange();
            else
            {
                // Opens the editor first, then swaps the panels, returns the camera to its
                // main-menu view and disables the apply button.
                suspManagerMenu.OpenSusp();
                panelsManager.ClosePanel(@"All", ((float) (3)));
                panelsManager.OpenPanel(@"PanelSusp", 0, ((float) (0)), 0);
                camaraManagerMenu.BackToMainMenu();
                buttonApplySusp.DisableButton();
            }

    }

    public virtual void CantChange()
    {
        // Shows the generic text panel and closes the truck and menu panels, each call passing 3
        // as the float argument.
        panelsManager.OpenPanel(@"PanelGenericText", 8, ((float) (3)), 0);
        panelsManager.ClosePanel(@"PanelSelectTruck", ((float) (3)));
        panelsManager.ClosePanel(@"PanelMenu", ((float) (3)));
    }

    public virtual void Main()
    {
        suspManagerMenu = ((SuspManagerMenu) GameObject.Find(@"LevelManager").GetComponent(typeof(SuspManagerMenu)));
        menuManager = ((MenuManager) GameObject.Find(@"LevelManager").GetComponent(typeof(MenuManager)));
        panelsManager = ((PanelsManager) GameObject.Find(@"LevelManager").GetComponent(typeof(PanelsManager)));
        camaraManagerMenu = ((CamaraManagerMenu) GameObject.Find(@"CameraButton").GetComponent(typeof(CamaraManagerMenu)));
        buttonApplySusp = ((ButtonApplySusp) GameObject.Find(@"ButtonApplySusp").GetComponent(typeof(ButtonApplySusp)));
    }

}
