/*
 * Two seconds after start, if the user has saved no resolution choice, picks a quality tier from
 * the screen height and stores it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScreenResolution : MonoBehaviour
{
    public string resolution;
    public int nativeWidth;
    public int nativeHeight;

    public void Start()
    {
        StartCoroutine(AutoReso());
    }

    public IEnumerator AutoReso()
    {
        nativeWidth = Screen.width;
        nativeHeight = Screen.height;

        yield return new WaitForSeconds(2);

        if(PlayerPrefs.HasKey("ResoUserSaved") == false)
        {
            // Later checks overwrite earlier ones: height 1300 gives "Med", then "Lo", since 1300
            // × 0.85 = 1105. At height 1081 or less, the field's existing value is stored.
            if(Screen.height > 1081)
                resolution = "Med";

            if((Screen.height * 0.85f) > 1081)
                resolution = "Lo";

            if((Screen.height * 0.65f) > 1081)
                resolution = "Lowest";

            PlayerPrefs.SetString("resolution", resolution);
            PlayerPrefs.Save();
        }
    }

    public void Main()
    {

    }
}
