/*
 * Loads the "fireworks" scene when the button is pressed.
 */
using UnityEngine;

public class BotonFireworks : MonoBehaviour
{

	public void OnPress()
	{
		Application.LoadLevel("fireworks");
	}
	
	public void Main()
	{
	}
}
