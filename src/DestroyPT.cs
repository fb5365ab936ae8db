/*
 * Destroys its game object 0.3 seconds after Start, unless the status manager's onlyChasisJob flag
 * is set; Main looks up that manager on LevelManager.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DestroyPT : MonoBehaviour {
	public StatusManager statusManager;
	
	public DestroyPT() {}
	public virtual void  Start () {
		StartCoroutine_Auto(AutoDestroy());
	}
	
	public virtual IEnumerator AutoDestroy () {
		yield return new WaitForSeconds( 0.3f);
		// statusManager must be assigned, by Main or in the inspector, before the wait ends.
		if (!statusManager.onlyChasisJob)
		{
			Destroy(base.gameObject);
		}
	}
	
	public virtual void Main () {
		statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
	}
}
