/*
 * Rotates the saved truck choice 1, 2, 3, then back to 1, saves it and reloads the current scene.
 * Any other stored value, including a missing key read as 0, is left as it is.
 */
using UnityEngine;

[System.Serializable]
public class BotonChangeTruck : MonoBehaviour 
{
	public void OnClick()
	{
        if(PlayerPrefs.GetInt("truck")==1)
    	{
    		PlayerPrefs.SetInt("truck",2);
    	}
        else if(PlayerPrefs.GetInt("truck")==2)
    	{
    		PlayerPrefs.SetInt("truck",3);
    	}
        else if(PlayerPrefs.GetInt("truck")==3)
    	{
    		PlayerPrefs.SetInt("truck",1);
    	}
    	PlayerPrefs.Save();
    	Application.LoadLevel(Application.loadedLevel);
	}
}
