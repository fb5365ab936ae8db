/*
 * Turns left and right button state, set from outside by ArrowPress, into a smoothed steering
 * value giroReal of roughly -1 to 1. It feeds that value to CarControl, scaled down as speed
 * rises. Holding a direction moves giroReal toward that side, fastCenterSpeed times faster while
 * it is still on the opposite side. With no button held it drifts back toward zero until it is
 * within 0.009. On a multiplayer server the component removes itself.
 */
using UnityEngine;

[System.Serializable]
public partial class ArrowMasterControl : MonoBehaviour
{
	
	public CarControl carControl ;
	private StatusManager statusManager ;
	public bool leftPressed ;
	public bool rightPressed ;
	public float giroReal ;
	public float speed ;
	public float steerSpeedAdjust ;
	public float fastCenterSpeed ;
	
		public ArrowMasterControl (){

			speed = 0.5f;
		}
		
		public virtual void Awake(){
		
				if(MPServer.isServerMP){
					Destroy(this);
				}

		}
		
		public virtual void  FixedUpdate (){
			
			//girar mas rapido cuando va mas despacio
			if(leftPressed)
			{
					if(giroReal > 0){
						giroReal += speed  *fastCenterSpeed * Time.deltaTime  *-1 ;
					}
					else if(giroReal > -1){
						giroReal += speed * Time.deltaTime  *-1 ;
					}
			}//if left
			
			else if(rightPressed)
			{ 
				
					if(giroReal < 0){
						giroReal += speed  *fastCenterSpeed * Time.deltaTime ;
					}
	
					else if(giroReal < 1){
						giroReal += speed * Time.deltaTime ;
					}
					
			}
			else if(giroReal > 0.009f)
			{
				giroReal -=speed * Time.deltaTime ;
			}
            else if(giroReal < -0.009f)
	        {
					giroReal +=speed * Time.deltaTime ;
			}//if giroreal 0
			

	
			//progresivey dependiendo de la velocidad de la unidad
			if(statusManager.velocity <=90)
			steerSpeedAdjust = Mathf.InverseLerp(110, 20, statusManager.velocity);
			else
			steerSpeedAdjust = 0.222222f;
			
				// Below 90 the scale is InverseLerp(110, 20, velocity): 20 or less gives 1, and 90
				// gives 20/90, about 0.222, which matches the constant used above 90.
				carControl.steerInput = giroReal * steerSpeedAdjust;

		}
		
	public virtual void  Main (){
		carControl = (CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl));
		statusManager= (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
	}
}
