using UnityEngine;

[System.Serializable]
public class LongLightButton : MonoBehaviour {
	
	private LightsControl lightsControl;

	//Override //Prende y apaga las luces
	public bool pressed;
	
	//Flags para el switcheo de luces
	public bool veniaTodoApagado;
	public bool veniaConReglamentariaPrendida;
	public bool veniaConBajaPrendida;
	public bool veniaConAltaPrendida;
	
	
	public virtual void Awake(){
		if(MPServer.isServerMP) Destroy(this);
	}
	
	public virtual void OnPress(object isPressed) {
		pressed = (bool)isPressed;
		
		if(pressed){
			//Si las Reglamentarias están apagadas.
			if(lightsControl.reglamentaryLightsOn == false){
				
				veniaTodoApagado = true;
				lightsControl.PrenderAlta();
				
			}else{	//Si las reglamentarias están prendidas. Busca el switcheo adecuado.
		
				//Si ninguna está prendida
				if(lightsControl.lowLightsOn == false && lightsControl.hiLightsOn == false){
					veniaConReglamentariaPrendida = true;
					lightsControl.PrenderAlta();
					
				}else if(lightsControl.hiLightsOn == false){ //Si están las lights baja prendidas
					veniaConBajaPrendida = true;
					lightsControl.ApagarBaja();
					lightsControl.PrenderAlta();
					
				}else{ //Si la alta está prendida
					veniaConAltaPrendida = true;
					lightsControl.ApagarAlta();
					lightsControl.PrenderBaja();
				}
			}
		}else{
			
			// On release the lights go back to their state before the flash, using the flag set on
			// the press.
			if(lightsControl.hiLightsOn == true){
				lightsControl.ApagarAlta();
				
				if(veniaConBajaPrendida == true){
					veniaConBajaPrendida = false;
					lightsControl.PrenderBaja();
				}
				
				else if(veniaConReglamentariaPrendida == true){
					veniaConReglamentariaPrendida = false;
					lightsControl.PrenderReglamentaria();
				}
			}else if(veniaConAltaPrendida == true){
				veniaConAltaPrendida = false;
				lightsControl.ApagarBaja();
				lightsControl.PrenderAlta();
			}
		}
	}
	
	public virtual void Main () {
		lightsControl = GameObject.Find("Player").GetComponent<LightsControl>();
	}
}
