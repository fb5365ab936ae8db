/*
 * Picks a trailer's load name for the menu's current language from loadNames, using a fixed index
 * for each language. Main must cache the MenuManager before Start reads the language from it.
 */
using UnityEngine;

[System.Serializable]
public class TrailerDataMenu : MonoBehaviour
{

    private MenuManager menuManager;

    public string[] loadNames;
    public string loadName;
    public int weight;
    public string lenght;
    public int[] rewards;
    public string[] licensesNeed;
    public int winPoints;

    public void Start()
    {
        string tempLang = menuManager.language;
        // The order is Spanish 0, English 1, Portuguese 2, German 3, Turkish 4, French 5, Italian
        // 6, Polish 7, so loadNames needs eight entries for every language to work. Any other
        // language falls back to English at index 1.
        if(tempLang == "Spanish")
        {
            loadName = loadNames[0];
        }
        else if(tempLang == "English")
        {
            loadName = loadNames[1];
        }
        else if(tempLang == "Portuguese")
        {
            loadName = loadNames[2];
        }
        else if(tempLang == "German")
        {
            loadName = loadNames[3];
        }
        else if(tempLang == "Turkish")
        {
            loadName = loadNames[4];
        }
        else if(tempLang == "French")
        {
            loadName = loadNames[5];
        }
        else if(tempLang == "Italian")
        {
            loadName = loadNames[6];
        }
        else if(tempLang == "Polish")
        {
            loadName = loadNames[7];
        }
        else
        {
            loadName = loadNames[1];
        }
    }

    public void Main()
    {
        menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
    }
}
