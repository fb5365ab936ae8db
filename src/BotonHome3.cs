/*
 * On press it shows the loading panel, saves SelectChallenge as "yes" and loads the scene named in
 * scene. Main must have set panelsManagerInGame beforehand.
 */
using UnityEngine;

public class BotonHome3 : MonoBehaviour
{
	private PanelsManagerInGame panelsManagerInGame;
	public string scene;

	public void OnPress()
	{
		panelsManagerInGame.OpenPanelLoading();
		PlayerPrefs.SetString("SelectChallenge", "yes");
		PlayerPrefs.Save();
		Application.LoadLevel(scene);
	}
	
	public void Main()
	{
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
	}
}
