/*
 * Removes its game object ten seconds after Start.
 */
using UnityEngine;

[System.Serializable]
public class S_RainDrop : MonoBehaviour {
	
	public S_RainDrop() {}
	public virtual void Start () {
		Destroy(base.gameObject,10);
	}
	
	public virtual void Main () {}
}
