/*
 * A touch button that raises or lowers the player's pneumatic axle and shows the state with a
 * sprite and a green LED. Start enables the collider and LED only when the Player object carries a
 * NeumaticAxle; otherwise it greys the button out. On a multiplayer server the component removes
 * itself in Awake.
 */
using UnityEngine;
[System.Serializable]
public class ButtonTruckAxleLift : MonoBehaviour{
public NeumaticAxle neumaticAxle;

public UISprite botonSprite;
public UISprite greenLed;
	public bool pressed;
public void Awake () {

if(MPServer.isServerMP)Destroy(this);
}
public void Start () {
if(GameObject.Find("Player").GetComponent<NeumaticAxle>()){

neumaticAxle=GameObject.Find("Player").GetComponent<NeumaticAxle>();
GetComponent<BoxCollider>().enabled=true;
greenLed.enabled=true;
botonSprite.color = new Color32(255,255,255,126);
}else{
greenLed.enabled=false;
botonSprite.color = new Color32(26,26,26,126);
}
}

public void OnPress(bool isPressed) {
pressed=isPressed;
	if(isPressed){
	
	
	
		// Any value other than "up" is treated as down, so it starts a raise.
		if(neumaticAxle.balancinPos=="up"){
		StartCoroutine(neumaticAxle.DownBalancin());
		greenLed.enabled=true;
		
		botonSprite.spriteName="TruckAxleOff";
		
		}else {
		StartCoroutine(neumaticAxle.UpBalancin());
		greenLed.enabled=false;
		botonSprite.spriteName="TruckAxleOn";
		
		}
	
	}
}
public void Main () {
botonSprite=GetComponent<UISprite>();
greenLed=GameObject.Find("GreenLedATruck").GetComponent<UISprite>();
}
}
