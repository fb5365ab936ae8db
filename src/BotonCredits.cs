/*
 * Resets the saved game to its starting state when double-clicked. It writes fresh values for
 * health, fuel, money, spawn point, mission flag and travel, and deletes penalty, tutorial and
 * timer keys. It then saves and reloads the current scene, so every script starts again from those
 * values.
 */
using UnityEngine;

public class BotonCredits : MonoBehaviour
{

	public void OnDoubleClick() 
	{
		PlayerPrefs.SetInt("health", 100);
		PlayerPrefs.SetFloat("fuel", 100);
		PlayerPrefs.SetString("SpawnPoint", "home");
		
		PlayerPrefs.SetInt("money", 350);
		PlayerPrefs.SetInt("IsInMission", 0);
		PlayerPrefs.DeleteKey("earnings");
		PlayerPrefs.DeleteKey("multaIncumplimiento");
		PlayerPrefs.DeleteKey("trafficTickets");
		PlayerPrefs.DeleteKey("damageThirdParties");
		PlayerPrefs.DeleteKey("multaGrua");
		PlayerPrefs.SetInt("travel", -1);
		PlayerPrefs.DeleteKey("lateDeliveryCharges");
		
		PlayerPrefs.DeleteKey("TutorialArranque");
		PlayerPrefs.DeleteKey("TutorialEnganche");
		PlayerPrefs.DeleteKey("SpawnPointTrailer");
		PlayerPrefs.DeleteKey("initTimeFuel");
		PlayerPrefs.DeleteKey("initTimeHealth");
		PlayerPrefs.DeleteKey("degrees");
		PlayerPrefs.DeleteKey("RestTime");
		
		// Flushes to disk before the reload, so the reloaded scene reads the reset values.
		PlayerPrefs.Save();
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Main()
	{
	}
}
