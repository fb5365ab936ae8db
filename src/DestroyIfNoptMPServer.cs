/*
 * Removes its whole game object during Awake unless MPServer.isServerMP is true.
 */
using UnityEngine;

[System.Serializable]
public class DestroyIfNoptMPServer : MonoBehaviour {
	
	public DestroyIfNoptMPServer() {}
	public virtual void Awake () {
		if (!MPServer.isServerMP)
		{
			Destroy(transform.gameObject);
		}
	}
	
	public virtual void Main () {}
}
