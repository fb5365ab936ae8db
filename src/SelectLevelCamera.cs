/*
 * Drives the level selection camera and its HUD. Start reads the selected car, coins and
 * experience from PlayerPrefs and enables only the matching mini car sprite. Each physics step
 * eases the camera toward one of four anchor transforms chosen by levelNumber, sets the rival name
 * for that level and refreshes the coin and experience labels. Main finds all of these objects by
 * name in the scene and must run before Start and FixedUpdate use them.
 */
using UnityEngine;

[System.Serializable]
public class SelectLevelCamera : MonoBehaviour
{
    public Camera camLevel;
    public int levelNumber = 1;
    public string selectedRival;
    public string selectedCar;
    public Transform camPos1, camPos2,  camPos3,  camPos4;

    public string coins;
    public string xP;

    public UILabel qtyCoins;
    public UILabel qtyXp;

    public UISprite miniAbarth;
    public UISprite miniMiniCooper;
    public UISprite miniBMW135i;
    public UISprite miniFiesta;

	
	public void Start () 
	{
        // A missing key returns an empty string, so no branch below matches and every sprite keeps
        // its current enabled state.
        selectedCar = PlayerPrefs.GetString("selectedCar");

        // A missing key reads as 0, so the label shows "0". The values are cached here, so later
        // changes to the coin or experience keys do not appear.
        coins = PlayerPrefs.GetInt("coins").ToString();
        xP = PlayerPrefs.GetInt("xp").ToString();

        if (selectedCar == "500abarth")
        {
            miniAbarth.enabled = true;
            miniMiniCooper.enabled = false;
            miniBMW135i.enabled = false;
            miniFiesta.enabled = false;
        }
        if (selectedCar == "MiniCooper")
        {
            miniAbarth.enabled = false;
            miniMiniCooper.enabled = true;
            miniBMW135i.enabled = false;
            miniFiesta.enabled = false;
        }
        if (selectedCar == "BMW135i")
        {
            miniAbarth.enabled = false;
            miniMiniCooper.enabled = false;
            miniBMW135i.enabled = true;
            miniFiesta.enabled = false;
        }
        if (selectedCar == "Fiesta")
        {
            miniAbarth.enabled = false;
            miniMiniCooper.enabled = false;
            miniBMW135i.enabled = false;
            miniFiesta.enabled = true;
        }
    }
	
	public void FixedUpdate () 
	{
        // A levelNumber outside 1–4 leaves both the camera and selectedRival unchanged.
        if (levelNumber == 1)
        {
            // moveCam is local and starts at 0 on every call, so it is always 0.1. Each step moves
            // the camera 10% of the remaining distance: from 10 units away it goes to 9, then 8.1.
            float moveCam = 0;
            if (moveCam < 5) moveCam += 0.1f;
            camLevel.transform.position = Vector3.Lerp(camLevel.transform.position, camPos1.position, moveCam);
            selectedRival = "500AI";
        }

        if (levelNumber == 2)
        {
            float moveCam = 0;
            if (moveCam < 5) moveCam += 0.1f;
            camLevel.transform.position = Vector3.Lerp(camLevel.transform.position, camPos2.position, moveCam);
            selectedRival = "MiniCooperAI";
        }

        if (levelNumber == 3)
        {
            float moveCam = 0;
            if (moveCam < 5) moveCam += 0.1f;
            camLevel.transform.position = Vector3.Lerp(camLevel.transform.position, camPos3.position, moveCam);
            selectedRival = "BMW135iAI";
        }

        if (levelNumber == 4)
        {
            float moveCam = 0;
            if (moveCam < 5) moveCam += 0.1f;
            camLevel.transform.position = Vector3.Lerp(camLevel.transform.position, camPos4.position, moveCam);
            selectedRival = "FiestaAI";
        }

        // The labels are rewritten every physics step, but only from the strings cached in Start.
        qtyCoins.text = coins;
        qtyXp.text = xP;
	}

    public void Main()
    {
        camLevel = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
        camPos1 = GameObject.Find("pos1").GetComponent(typeof(Transform)) as Transform;
        camPos2 = GameObject.Find("pos2").GetComponent(typeof(Transform)) as Transform;
        camPos3 = GameObject.Find("pos3").GetComponent(typeof(Transform)) as Transform;
        camPos4 = GameObject.Find("pos4").GetComponent(typeof(Transform)) as Transform;

        qtyCoins = GameObject.Find("QtyCoins").GetComponent(typeof(UILabel)) as UILabel;
        qtyXp = GameObject.Find("QtyXp").GetComponent(typeof(UILabel)) as UILabel;

        miniAbarth = GameObject.Find("mini500abarth").GetComponent(typeof(UISprite)) as UISprite;
        miniMiniCooper = GameObject.Find("miniMiniCooper").GetComponent(typeof(UISprite)) as UISprite;
        miniBMW135i = GameObject.Find("miniBMW135i").GetComponent(typeof(UISprite)) as UISprite;
        miniFiesta = GameObject.Find("miniFiesta").GetComponent(typeof(UISprite)) as UISprite;
    }
}
