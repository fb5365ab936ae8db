/*
 * Places the menu camera at one of four spawn transforms chosen by screen aspect ratio. On a
 * multiplayer server it only raises the camera to y = 21.
 */
using UnityEngine;

[System.Serializable]
public class autoCamCorrectMenu : MonoBehaviour {


	public string HardDetectado;
	public float width;
	public float height;
	public float resolutionRatio;

	public Transform hdSpawn;
	public Transform IpadSpawn;
	public Transform Iphone4Spawn;
	public Transform r768Spawn;

	void Start () {

		// Multiplying by 1.0f makes the values float, so the ratio below is not integer division.
		width = Screen.width *1.0f;
 		height = Screen.height *1.0f;


		resolutionRatio=width/height;

		if(MPServer.isServerMP){
			// transform.position returns a copy of the struct, so the copy is edited and assigned
			// back.
			Vector3 position = transform.position;
			position.y=21;
			transform.position = position;
		}else{

			// Worked thresholds: 1024x768 gives 1.33 (Ipad), 960x640 gives 1.5 (Iphone4), 1280x768
			// gives 1.67 (768 spawn), and 1920x1080 gives 1.78 (HD).
			if(resolutionRatio < 1.4){
				// ipad
				transform.position=IpadSpawn.position;
				transform.rotation=IpadSpawn.rotation;
				HardDetectado = "IPAD";
			}else if(resolutionRatio < 1.55){
				// iphone 4
				transform.position=Iphone4Spawn.position;
				transform.rotation=Iphone4Spawn.rotation;
				HardDetectado = "Iphone4";
			}else if(resolutionRatio < 1.7){
				transform.position=r768Spawn.position;
				transform.rotation=r768Spawn.rotation;
				HardDetectado = "1280x768";
			}else{
				transform.position=hdSpawn.position;
				transform.rotation=hdSpawn.rotation;
				HardDetectado = "HD";
			}

		}

	}

	void Main () {

		hdSpawn = GameObject.Find("HD").transform;
		IpadSpawn = GameObject.Find("Ipad").transform;
		Iphone4Spawn = GameObject.Find("Iphone4").transform;
		r768Spawn = GameObject.Find("768").transform;
	}

}
