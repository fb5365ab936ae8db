/*
 * Deals 10 damage to the shared StatusManager when something enters this trigger, then ignores
 * further hits until a cooldown timer runs out. Colliders carrying NoCollidable never deal damage.
 * timerOn starts true with a 3 second delay, so hits in the first seconds after spawning are
 * ignored.
 */
using UnityEngine;

[System.Serializable]
public partial class ApplyDamage : MonoBehaviour
{
		public StatusManager statusManager ;
		public SwitchCrashSound switchCrashSound ;
		public float timer ;
		public bool timerOn ;
		public int delay ;
		
		public ApplyDamage (){
			
			 timerOn = true;
			 delay = 3;
		}
		
     
        public virtual void  OnTriggerEnter ( Collider collider  ){
	               bool afirmative = true;
			       NoCollidable noCollidable;
			       noCollidable = (NoCollidable) collider.GetComponent(typeof(NoCollidable));
			       float chequerSonido =0.5f;
			       
	               if(statusManager.isAlive == afirmative && !timerOn && noCollidable == null) {
	
						statusManager.ApplyDamage(10);
						StartCoroutine(switchCrashSound.PlaySoundCrash());
						// (int)0.5f truncates to 0, so each cooldown after a hit ends on the first
						// FixedUpdate with a positive deltaTime.
						delay = (int)chequerSonido;
					    timerOn = true;
	               }
		}
		
       
       
        public virtual void  FixedUpdate (){
            Timer();
        }
       
        public virtual void  Timer (){
               if(timerOn)
               {
                   // The timer only counts while timerOn is set, and it restarts from 0 each time
                   // the cooldown ends.
                   timer+=1*Time.deltaTime;
                   if(timer > delay)
                   {
	                   timerOn = false;
	                   timer = 0;
	                   
               }
               }

        }
        
	public virtual void  Main (){
		statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		switchCrashSound = (SwitchCrashSound) GameObject.Find("CrashSound").GetComponent(typeof(SwitchCrashSound));
        }

}
