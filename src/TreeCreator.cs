/*
 * Gives a placed object a random rotation about one axis and a random uniform scale, once, while
 * editing a scene; in play mode or a build the component removes itself.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class TreeCreator : MonoBehaviour {
	
	private float scaleMag;
	public float scaleMin;
	public float scaleMax;
	public string rotateAxle;
	/// <summary>
	/// Saved with the scene, so reopening it does not randomize the object again.
	/// </summary>
	[SerializeField][HideInInspector]
	private bool randomized;
	
	public void Start () {
		if(Application.isEditor && !Application.isPlaying) {
            if(!randomized) {
                RandomizeObj();
                randomized = true;
            }
        }
        else        	
			Destroy(this);
	}
	
	public void RandomizeObj () {
		
		scaleMag = Random.Range(scaleMin,scaleMax);
		
		// Integer Range gives whole degrees 0 to 359; any other rotateAxle skips rotation but
		// still scales.
		if(rotateAxle=="x")
		    transform.Rotate(Random.Range(0,360),0,0);
		else
			if(rotateAxle=="y")
				transform.Rotate(0,Random.Range(0,360),0);
			else
				if(rotateAxle=="z")
				    transform.Rotate(0,0,Random.Range(0,360));
		  
		transform.localScale = new Vector3(scaleMag,scaleMag,scaleMag);
		
		
		
	}
	
}
