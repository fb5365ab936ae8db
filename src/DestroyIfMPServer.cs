using UnityEngine;

[System.Serializable]
public class DestroyIfMPServer : MonoBehaviour {
	
	public DestroyIfMPServer() {}
	public override void Awake () {
		// Checked in Awake, so the object is removed as it loads.
		if (MPServer.isServerMP)
		{
			Destroy(transform.gameObject);
		}
	}
	
	public override void Main () {}
}
