/*
 * On press, moves the JobManager to the next job when forward is set and to the previous one
 * otherwise; a release only updates pressed.
 */
using UnityEngine;

public class buttonNextJob : MonoBehaviour
{
	
	public JobManager jobManager;
	
	public bool pressed;
	
	public bool forward;
	
	
	void OnPress (bool isPressed)
	{
		pressed = isPressed;
		
		if (isPressed) {							
			if ( forward ) jobManager.NextJob();
			else jobManager.LastJob ();
		}
	}

	void Main () {

		jobManager = (JobManager)GameObject.Find ("LevelManager").GetComponent (typeof(JobManager));

	}

}
