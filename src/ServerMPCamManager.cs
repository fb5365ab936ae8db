/*
 * Points a follow camera and a nickname label at the objects tagged OtherPlayer, and lets the user
 * step through them. Start waits a second in a coroutine, collects the tagged objects and then
 * calls SetCam, which picks the first one. NextCam and PrevCam move counter one step within the
 * array bounds. If the chosen entry has since been destroyed, the list is fetched again. With no
 * players, the camera falls back to SPHome0 and counter becomes -1. All of this depends on Main
 * having filled camSmoothFollow and labelNickName.
 */
using UnityEngine;
using System.Collections;

public class ServerMPCamManager : MonoBehaviour {

	private CamSmoothFollow camSmoothFollow;
	private UILabel labelNickName;

	public GameObject[] otherPlayers;
	/// <summary>
	/// Index into otherPlayers of the followed player, or -1 when there is nobody to follow.
	/// </summary>
	public int counter;

	public NetworkPlayer currentPlayer;
	public string nickName;

	// Use this for initialization
	void Start () {

		StartCoroutine (GetOtherPlayers ());
	
	}

	public IEnumerator GetOtherPlayers() {
		
		// Objects tagged after this one-second wait are not in the list until it is fetched again.
		yield return new WaitForSeconds(1.0f);
		
		otherPlayers = GameObject.FindGameObjectsWithTag ("OtherPlayer");	

		SetCam ();
	}

	public void SetCam () {

		if ( otherPlayers.Length > 0 ) {

			// A destroyed GameObject tests false here, so a player who has left triggers a fresh
			// search instead of a null access.
			if ( otherPlayers [0] ) {
			
				camSmoothFollow.target = otherPlayers [0].transform;
				labelNickName.text = ((NetworkNickName)otherPlayers [0].GetComponentInChildren(typeof(NetworkNickName))).nickName;
				nickName = labelNickName.text;
				currentPlayer = ((NetworkNickName)otherPlayers [0].GetComponentInChildren(typeof(NetworkNickName))).playerId;
				camSmoothFollow.velocityDamping = 0.7f;
				camSmoothFollow.distance = 15f;
				counter = 0;
			
			} else StartCoroutine (GetOtherPlayers ());

		} else {

			camSmoothFollow.target = (Transform)GameObject.Find ("SPHome0").GetComponent (typeof(Transform));
			counter = -1;
			labelNickName.text = string.Empty;
			nickName = null;

		}
	}

	public void NextCam() {
		
		// There is no wrap-around: with 3 players and counter at 2, the check 2 < 2 fails and the
		// call does nothing.
		if ( otherPlayers.Length > 0 && counter < otherPlayers.Length - 1 ) {

			counter ++;

			if ( otherPlayers [counter] ) {

				camSmoothFollow.target = otherPlayers [counter].transform;
				labelNickName.text = ((NetworkNickName)otherPlayers [counter].GetComponentInChildren(typeof(NetworkNickName))).nickName;
				nickName = labelNickName.text;
				currentPlayer = ((NetworkNickName)otherPlayers [counter].GetComponentInChildren(typeof(NetworkNickName))).playerId;

			} else StartCoroutine (GetOtherPlayers ());

		}
	}

	public void PrevCam() {
		
		if ( otherPlayers.Length > 0 && counter > 0 ) {
			
			counter --;
			
			if ( otherPlayers [counter] ) {

				camSmoothFollow.target = otherPlayers [counter].transform;
				labelNickName.text = ((NetworkNickName)otherPlayers [counter].GetComponentInChildren(typeof(NetworkNickName))).nickName;
				nickName = labelNickName.text;
				currentPlayer = ((NetworkNickName)otherPlayers [counter].GetComponentInChildren(typeof(NetworkNickName))).playerId;

			} else StartCoroutine (GetOtherPlayers ());
			
		}
	}

	void Main () {

		camSmoothFollow = (CamSmoothFollow)GameObject.Find ("camChaseMPServer1").GetComponent (typeof(CamSmoothFollow));
		labelNickName = (UILabel)GameObject.Find ("LabelNickName").GetComponent(typeof(UILabel));
	}
}
