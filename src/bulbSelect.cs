/*
 * Forwards a press to BulbsManager. Front buttons pass their number, while reg and cab buttons
 * pass the color of their child UISprite. The flags are tested in the order front, reg, cab, so
 * only the first one set acts.
 */
using UnityEngine;

public class bulbSelect : MonoBehaviour
{
	
	private BulbsManager bulbsManager;

	public bool pressed;

	public bool front;
	public bool reg;
	public bool cab;
	
	public int number;
	

	void OnPress (bool isPressed)
	{
		// pressed also follows the release, but only a press changes a color.
		pressed = isPressed;

		if (isPressed) {							
			if ( front ) bulbsManager.ChangeFrontColor(number);
			else if ( reg ) bulbsManager.ChangeRegColor (GetComponentInChildren<UISprite>().color);
			else if ( cab ) bulbsManager.ChangeCabColor (GetComponentInChildren<UISprite>().color);
		}
	}

	void Main () {

		bulbsManager = (BulbsManager)GameObject.Find ("LevelManager").GetComponent (typeof(BulbsManager));

	}

}
