/*
 * Removes its whole game object during Awake whenever MPServer.isServerMP is true.
 */
using UnityEngine;

[System.Serializable]
public class DestroyIfMPServer : MonoBehaviour {
	
	public DestroyIfMPServer() {}
	public virtual void Awake () {
		if (MPServer.isServerMP)
		{
			Destroy(transform.gameObject);
		}
	}
	
	public virtual void Main () {}
}
