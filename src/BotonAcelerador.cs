/*
 * Turns the on-screen accelerator, a virtual joystick or cruise control into motorInput and
 * handbrakeInput on the player's CarControl every FixedUpdate. OnPress sets estadoAcelerador (1
 * forward, -1 in reverse gear, 0 released), and OnDoubleClick toggles cruise control. FixedUpdate
 * combines these with the speed read from StatusManager. The button path ramps a shared timer
 * between 0 and 1 at rates that depend on state, which gives gradual throttle. When coasting, the
 * handbrake also serves as an engine brake. The handbrake button overrides everything, and while
 * the engine is off nothing is written, so the last inputs remain.
 */
using UnityEngine;

[System.Serializable]
public partial class BotonAcelerador : MonoBehaviour{

	
		private	CarControl  carControl;
		
		private	CarSound  carSound;
		
		private	TruckSetup   truckSetup;

   		/// <summary>
   		/// Divides the RPM ratio when engine braking. With the default 1.5, even maximum RPM gives
   		/// a handbrakeInput of only 0.67.
   		/// </summary>
   		public float engineBrakeForce ;
   		public float engineBrakeForceInit ;
   		
   		public bool joystick ;
   		public bool pressed ;
   		public int estadoAcelerador ; // -1 retro; 0 libre; 1 accel

   		
   		/// <summary>
   		/// Engine RPM normalised between idle and max RPM and clamped to 0..1, recomputed at the
   		/// start of every FixedUpdate.
   		/// </summary>
   		[HideInInspector]
		public float handBrakeLerpValue ;
        /// <summary>
        /// Read only when joystick is true. Positive values drive forward unless the gear lever is
        /// in reverse.
        /// </summary>
        [HideInInspector]
		public float joystickInput ;

		private	BotonPalancaCambio  palancaCambio;
		private	DashboardManager  dashboardManager;
		private	LevelManager  levelManager;
		private	ToolbarControl  toolbarControl;
		private	StatusManager  statusManager;
   		private UILabel labelCruiseControl ;
		public bool cruiseControl ;
		/// <summary>
		/// Speed cap for both button and joystick throttle. It equals truckSetup.speedLimiter
		/// except while cruise control holds the speed it captured.
		/// </summary>
		public float cruiseSpeed ;
		/// <summary>
		/// Throttle ramp shared by all button branches. It carries over when the state changes, so
		/// a new ramp continues from the current value instead of restarting. It can overshoot 1 or
		/// 0 by one step.
		/// </summary>
		public float timer ;
		private HandBrakeButton handBrakeButton ;
		private SwitchSoundEngine switchSoundEngine;
		
			
		public BotonAcelerador (){

			engineBrakeForce =1.5f;
		}
		
		public virtual void Awake(){
		
				if(MPServer.isServerMP){
					Destroy(this);
				}

		}
		
		public virtual void  Start (){
	
				// Until cruise control changes it, throttle is capped at the truck's speed
				// limiter.
				cruiseSpeed = truckSetup.speedLimiter;
		}
		
		public virtual void  FixedUpdate (){
				bool afirmative  = true;
			
			// For example, idle 800, max 2400 and current 1600 give 0.5.
			handBrakeLerpValue = Mathf.InverseLerp(carSound.engineIdleRPM, carSound.engineMaxRPM, carSound.engineRPM);
		
			
            	
            	// The handbrake button wins over every mode, including cruise control, and also
            	// cuts the motor.
            	if(handBrakeButton.handBrakeOn){
            			carControl.handbrakeInput=1;
						carControl.motorInput=0;
            		}
            
            	else if(dashboardManager.engineOn == afirmative) //la unidad debe estar encendida para funcionar
            	{
			
					if(!joystick)
					{


					
						//si el acelerador esta pulsado hacia adelante y 
							if(estadoAcelerador==1 &&  statusManager.velocity < 20)
							{
			            		 
								// Below 20 the ramp is slow, 0.8 per second, so full throttle from
								// 0 takes 1.25 s.
								if(timer<1)
								timer+=0.8f * Time.deltaTime;
								
		 		                if(handBrakeButton.handBrakeOn)
		 		                {
		 		                carControl.handbrakeInput=1;
		 		                }
		 		                else
		 		                {
		 		                carControl.handbrakeInput=0;
		 		                }
							
								if(timer >=1)
		                        {
		                        carControl.motorInput= 1;
		                        }
		                        else
		                        {
		                        carControl.motorInput= timer;
		                        }

							
							}//accel adelante velocidad 0
							
						
			            	
			            	else if(estadoAcelerador==1 &&  statusManager.velocity < cruiseSpeed ) //pulso hacia adelante sin llegar a la max velocidad
			            	{ 
			 
								// From 20 up to cruiseSpeed the ramp is 4 per second, reaching
								// full throttle in 0.25 s. At or above cruiseSpeed with the button
								// still held, control falls to the release branch, which winds the
								// throttle down and applies engine braking.
								if(timer<1)
								timer+=4* Time.deltaTime;
								
								 if(handBrakeButton.handBrakeOn)
			 		            {
			 		                carControl.handbrakeInput=1;
			 		            }
			 		            else
			 		            {
			 		                carControl.handbrakeInput=0;
			 		            }
							
								if(timer>=1)
		                        {
		                        carControl.motorInput= 1;
		                        }
		                        else
		                        {
		                        carControl.motorInput= timer;
		                        }
							
							}
			            	
			             
			               else if(estadoAcelerador==-1)
			               { //luego de soltar acuando viene hacia adelante y seapta el freno para atras, frena...si ya freno del todo pasa a ir hacia atras
							
								// The reverse ramp runs at 0.4 per second. Reverse throttle is
								// applied only below 15. Above that the timer instead winds down
								// at 2 per second, letting the truck slow before backing up.
								if(timer<1)
								timer+=0.4f* Time.deltaTime;
								
								 if(handBrakeButton.handBrakeOn)
			 		            {
			 		                carControl.handbrakeInput=1;
			 		            }
			 		            else
			 		            {
			 		                carControl.handbrakeInput=0;
			 		            }
			 		              //si freno menor a 15  voy con pedal atras
			            	 if(statusManager.velocity < 15)
			            	 {
			                		
								if(timer>=1)
		                        {
		                        carControl.motorInput= -1;
		                        }
		                        else
		                        {
		                        carControl.motorInput= timer * -1;
		                        }
							}
			            	 else
			            	 {
									if(timer>0)
									timer-=2* Time.deltaTime;
									
									if(timer <= 0)
			                        carControl.motorInput= 0;
			                        else
			                        carControl.motorInput= timer * -1;
			            	 }
							
							}
							else //solto el acelerador sin ir a la max velocidad
							{
								
								// Coasting: throttle decays at 3 per second in forward gear or 2
								// in reverse. Above 2 with no foot brake, the handbrake is set
								// from RPM as engine braking. For example, handBrakeLerpValue 0.6
								// with engineBrakeForce 1.5 gives 0.4.
								if(!palancaCambio.isReverse)
								{
									if(timer>0)
									timer-=3* Time.deltaTime;
									
									if(timer <= 0)
			                        carControl.motorInput= 0;
			                        else
			                        carControl.motorInput= timer;

			                        if(handBrakeButton.handBrakeOn)
			                        carControl.handbrakeInput=1;
			                        else if( statusManager.velocity > 2 && carControl.brakeInput== 0)
			                        carControl.handbrakeInput=Mathf.InverseLerp(0, engineBrakeForce, handBrakeLerpValue);
			                        else
			                        carControl.handbrakeInput=0;
								}
								else
								{
									if(timer>0)
									timer-=2* Time.deltaTime;
									
									if(timer <= 0)
			                        carControl.motorInput= 0;
			                        else
			                        carControl.motorInput= timer * -1;

			                        if(handBrakeButton.handBrakeOn)
			                        carControl.handbrakeInput=1;
			                        else if( statusManager.velocity > 2 && carControl.brakeInput== 0)
			                        carControl.handbrakeInput=Mathf.InverseLerp(0, 1.5f, handBrakeLerpValue);
			                        else
			                        carControl.handbrakeInput=0;
								
								}
		
							}
			}//eje de variable joystick
			//VARIANTE PARA JOYSTICK VIRTUAL
			else if(!cruiseControl)
			{
					// Forward joystick input drives up to cruiseSpeed. At or above it the motor is
					// cut with no braking.
					if(joystickInput>0 && !palancaCambio.isReverse)
					{
						if(statusManager.velocity < cruiseSpeed)
						{
						carControl.motorInput = joystickInput;
						carControl.handbrakeInput=0;
						}
						else
						{
						carControl.motorInput = 0;
						carControl.handbrakeInput=0;

						}
					}
					
					else if(joystickInput>0 && palancaCambio.isReverse && statusManager.velocity < 15)
					{
					   carControl.handbrakeInput=0;
					   carControl.motorInput = joystickInput*-1;
					}
					else
					{
						// Reached by zero or negative input, and by positive input in reverse gear
						// at 15 or more. joystickInput passes through unchanged, and engine
						// braking applies above 2 when the foot brake is off.
						carControl.motorInput = joystickInput;

					     if( statusManager.velocity > 2 && carControl.brakeInput== 0)
			 		      carControl.handbrakeInput=Mathf.InverseLerp(0, engineBrakeForce, handBrakeLerpValue);
			 		       else
			 		      carControl.handbrakeInput=0;
			 		      
					}
					

			}//eje control manual virtual
			//VARIANTE PARA CRUISE CONTROL
			else
			{
				// Reached only in joystick mode with cruise control on. It gives full throttle
				// below the captured speed and none at or above it, and leaves handbrakeInput as
				// it was. In button mode, cruise control works instead through estadoAcelerador =
				// 1 and the cruiseSpeed cap.
				if(statusManager.velocity < cruiseSpeed)
					carControl.motorInput=1;
					else
					carControl.motorInput=0;
			}
			}//eje de si el motor esta encendido
		}
		
		/// <summary>
		/// A press first cancels cruise control, so the press then acts as normal throttle. A
		/// release while cruising changes nothing, which keeps estadoAcelerador at 1.
		/// </summary>
		public virtual void  OnPress ( object isPressed  ){
	
			  pressed = (bool) isPressed;
			  if(cruiseControl && (bool) isPressed)
	  		 		ReleaseCruiseControl();
	
			 if ((bool) isPressed && !palancaCambio.isReverse) {//ACELERANDO
			 estadoAcelerador=1;
			 switchSoundEngine.Accel();
			 }
			 else if ((bool) isPressed && palancaCambio.isReverse)//DE REVERSA
			 {
			 	estadoAcelerador=-1;
			 	switchSoundEngine.Accel();
			 } 
			 else if(!cruiseControl) {
			 	estadoAcelerador=0;
			 switchSoundEngine.SlowDown();
			 }//no presiono
		}
		
		/// <summary>
		/// Cruise control engages only above 30 and captures the current speed. A later double
		/// click while it is on releases it.
		/// </summary>
		public virtual void  OnDoubleClick (){
					 
					if(!cruiseControl && statusManager.velocity > 30)
						SetCruiseControl();
					else if(cruiseControl)
						ReleaseCruiseControl();
			
		}
		
		/// <summary>
		/// Setting estadoAcelerador to 1 keeps the button path accelerating up to the captured
		/// speed without the button being held.
		/// </summary>
		public virtual void  SetCruiseControl (){
					cruiseControl = true;
					cruiseSpeed = statusManager.velocity;
					estadoAcelerador = 1;
					
					labelCruiseControl.text = "Cruise Control: " + statusManager.velocity.ToString("F0") + " Km/h";
					labelCruiseControl.color = Color.green;
		}
		
		public virtual void  ReleaseCruiseControl (){
					cruiseControl = false;
					cruiseSpeed = truckSetup.speedLimiter;
					estadoAcelerador = 0;
					labelCruiseControl.text = "Cruise Control: OFF";
					labelCruiseControl.color = new Color32(127,127,127,255);
		}
		
	/// <summary>
	/// Finds every collaborator by GameObject name. If an object is missing, Find returns null and
	/// the GetComponent call that follows throws.
	/// </summary>
	public virtual void  Main (){
		carControl = (CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl));
		carSound = (CarSound) GameObject.Find("Player").GetComponent(typeof(CarSound));
		truckSetup = (TruckSetup) GameObject.Find("Player").GetComponent(typeof(TruckSetup));
         palancaCambio =  (BotonPalancaCambio)  GameObject.Find("shiftGear").GetComponent(typeof(BotonPalancaCambio));
			dashboardManager= (DashboardManager) GameObject.Find("Player").GetComponent(typeof(DashboardManager));
			levelManager= (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
			toolbarControl= (ToolbarControl) GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
			statusManager= (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
			labelCruiseControl = (UILabel) GameObject.Find("LabelCruiseControl").GetComponent(typeof(UILabel));
			handBrakeButton =(HandBrakeButton) GameObject.Find("HandBrakeButton").GetComponent(typeof(HandBrakeButton));
	        switchSoundEngine = (SwitchSoundEngine) GameObject.Find("Turbo").GetComponent(typeof(SwitchSoundEngine));
	        engineBrakeForceInit = engineBrakeForce;
	}
}
