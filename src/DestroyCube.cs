using UnityEngine;

[System.Serializable]
public class DestroyCube : MonoBehaviour {
	
	public DestroyCube() {}
	public override void Start () {
		// Only the visible mesh goes; the GameObject and other components stay.
		Destroy(((MeshRenderer) GetComponent(typeof(MeshRenderer))));
		Destroy(((MeshFilter) GetComponent(typeof(MeshFilter))));
	}
	
	public override void Main () {}
}
