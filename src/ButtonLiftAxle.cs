/*
 * Toggles the trailer's lift axle. If trailerControl.balancinPos is "up" it lowers the axle,
 * lights the green LED and shows TruckAxleOff; any other value raises it with the LED off and
 * TruckAxleOn. The component removes itself on a multiplayer server.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonLiftAxle : MonoBehaviour {
	TrailerControl trailerControl;
	public UISprite botonSprite;
	public UISprite greenLed;
	public bool pressed;

	public void Awake()
	{
		if (MPServer.isServerMP)
			Destroy(this);
	}

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (trailerControl.balancinPos == "up")
			{
				// The sprite and LED change at once, while the axle movement runs as a coroutine.
				StartCoroutine(trailerControl.DownBalancin());
				greenLed.enabled = true;
				botonSprite.spriteName = "TruckAxleOff";
			}
			else
			{
				StartCoroutine(trailerControl.UpBalancin());
				greenLed.enabled = false;
				botonSprite.spriteName = "TruckAxleOn";
			}
		}
	}

	public void Main()
	{
		trailerControl = (TrailerControl)GameObject.Find("Acoplado").GetComponent(typeof(TrailerControl));
		botonSprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
		greenLed = (UISprite)GameObject.Find("GreenLedATrailer").GetComponent(typeof(UISprite));
	}
}
