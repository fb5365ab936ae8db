/*
 * Quits the current game on press. It restores time and audio, closes the pause panel, shows the
 * loading panel, then either loads the Menu scene in single-player or runs
 * StatusManager.ExitFromMP in multiplayer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class botonQuit : MonoBehaviour {

	public PanelsManagerInGame panelsManagerInGame;
	private StatusManager statusManager;
	private PauseManager pauseManager;
	public bool pressed;

	IEnumerator OnPress (object isPressed) {
		pressed = (bool)isPressed;

		if((bool)isPressed){
			// WaitForSeconds uses scaled time, so with a paused time scale of 0 the waits below
			// would never finish; time must be restored first.
			Time.timeScale = 1.0f;
			yield return new WaitForEndOfFrame();
			AudioListener.pause = false;

			panelsManagerInGame.ClosePanelPause();
			// The 1 s waits give the pause panel time to close and the loading panel time to
			// appear before the scene changes.
			yield return new WaitForSeconds(1f);
			panelsManagerInGame.OpenPanelLoading();
			yield return new WaitForSeconds(1f);
			if(!statusManager.isMp){
				Application.LoadLevel("Menu");
			}else{
				// In multiplayer with no active connection as client or server, nothing further
				// happens after the loading panel opens.
				if((Network.peerType == NetworkPeerType.Client) || (Network.peerType == NetworkPeerType.Server)){
					StartCoroutine(statusManager.ExitFromMP());
				}
			}
		}

	}

	void Main () {
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		pauseManager = (PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));

	}
}
