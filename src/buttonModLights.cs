/*
 * On press, runs BulbsManager.SetLightSet for this button's number as a coroutine owned by this
 * component, so it stops if this object is deactivated or destroyed.
 */
using UnityEngine;

public class buttonModLights : MonoBehaviour
{
	
	private BulbsManager bulbsManager;

	public bool pressed;

	public int number;


	void OnPress (bool isPressed)
	{
		pressed = isPressed;
		
		if (isPressed) {							
			StartCoroutine ( bulbsManager.SetLightSet(number) );
		}
	}

	void Main () {

		bulbsManager = (BulbsManager)GameObject.Find ("LevelManager").GetComponent (typeof(BulbsManager));

	}

}
