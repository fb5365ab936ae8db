/*
 * At startup strips this object's mesh renderer and mesh filter, so it stays but draws nothing.
 */
using UnityEngine;

[System.Serializable]
public class DestroyCube : MonoBehaviour {
	
	public DestroyCube() {}
	public virtual void Start () {
		Destroy(((MeshRenderer) GetComponent(typeof(MeshRenderer))));
		Destroy(((MeshFilter) GetComponent(typeof(MeshFilter))));
	}
	
	public virtual void Main () {}
}
