/*
 * Recenters the in-game cameras. A press while cam2 is active and control is "tilt" recenters the
 * accelerometer cockpit camera, and a double click while cam1 or cam4 is active zeroes correctorX
 * on both smooth-follow cameras; each of these plays soundToPlay. The component removes itself on
 * a multiplayer server, and Main finds the references by scene object name.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonCenterCam : MonoBehaviour {
    public AcelerometerCam acelerometerCam;
    public CamSwipe camSwipe;
    CamaraManager camaraManager;
    LevelManager levelManager;
    public GameObject camCockpit;
    public Quaternion camCockpitInitRot;
    public AudioSource soundToPlay;
    public bool pressed;

	public void Awake()
	{
		// Destroying the component in Awake means none of its press or double-click handlers run
		// on the server.
		if (MPServer.isServerMP)
			Destroy(this);
	}

	public void Start()
	{
		StartCoroutine(SetInitPos());
	}

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (pressed && camaraManager.currentCam == "cam2" && levelManager.camCockpitControl == "tilt")
		{
			acelerometerCam.CenterCam();
			soundToPlay.Play();
		}
	}

	public void OnDoubleClick()
	{
		if (camaraManager.currentCam == "cam1" || camaraManager.currentCam == "cam4")
		{
			camSwipe.camSmoothFollow1.correctorX = 0;
			camSwipe.camSmoothFollow2.correctorX = 0;
			soundToPlay.Play();
		}
	}

	/// <summary>
	/// Four end-of-frame waits pass before the cockpit's local rotation is stored in
	/// camCockpitInitRot.
	/// </summary>
	public System.Collections.IEnumerator SetInitPos()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		camCockpitInitRot = camCockpit.transform.localRotation;
	}

	public void Main()
	{
		acelerometerCam = (AcelerometerCam)GameObject.Find("camCockpit1").GetComponent(typeof(AcelerometerCam));
		camSwipe = (CamSwipe)GameObject.Find("LevelManager").GetComponent(typeof(CamSwipe));
		camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		camCockpit = GameObject.Find("DriverFrontPos");
	}
}
