/*
 * Forwards a UI button's press and release to ArrowMasterControl, setting leftPressed or
 * rightPressed according to direccion. Any other direccion value only updates pressed and
 * estadoDireccion.
 */
using UnityEngine;

[System.Serializable]
public partial class ArrowPress : MonoBehaviour
{
	private ArrowMasterControl arrowMasterControl ;
	public string direccion ;
	public int estadoDireccion ;
	public bool pressed ;
	
		
		public virtual void  OnPress ( object isPressed  ){
	
		    pressed = (bool) isPressed;
			if ((bool) isPressed) {
				estadoDireccion=1;
				if(direccion == "left")
				arrowMasterControl.leftPressed = true;
				if(direccion == "right")
				arrowMasterControl.rightPressed = true;

			} 
			else {
				estadoDireccion=0;
				if(direccion=="left")
				arrowMasterControl.leftPressed = false;
				if(direccion == "right")
				arrowMasterControl.rightPressed = false;
			}
	
	
		}
		
	public virtual void Main(){
		arrowMasterControl = (ArrowMasterControl) GameObject.Find("LevelManager").GetComponent(typeof(ArrowMasterControl));
	}
	}
