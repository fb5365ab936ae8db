using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class AcelerometerCam : MonoBehaviour
{
	
		public Quaternion gyroInicial ;
		public Quaternion gyroInicialInverted ;
		
		public virtual void  Awake (){
			    if (SystemInfo.supportsGyroscope) 
	            {
	               Input.gyro.enabled = true;
	            }
		}
	
		public virtual void  Start (){
			StartCoroutine(DelayGyroStart());
		}
		
		public virtual void  Update (){
			
			Quaternion device;
			device = new Quaternion();
			// Attitude is taken relative to the calibration pose; before DelayGyroStart runs, the
			// inverse is the default quaternion.
			device =  gyroInicialInverted * Input.gyro.attitude;
			// The fixed 180° turns and the z-axis quaternion convert the gyro frame to Unity's
			// camera frame; changing either flips the view.
			transform.localRotation =  Quaternion.Euler(180,180,0) * device * new Quaternion(0, 0, 1, 0); 

		}
		
		

	
		
		/// <summary>
		/// Calibration waits 0.2 s because the gyro needs a moment before it gives a usable
		/// starting attitude.
		/// </summary>
		public virtual IEnumerator  DelayGyroStart (){
			 yield return new WaitForSeconds(0.2f);
			        //el giroscopio necesita un poco de delay para conseguir su valor a tomar como inicial el cual lo grabamos para calcular las futuras posiciones relativas
			        gyroInicial =  Input.gyro.attitude;
			        gyroInicialInverted = Quaternion.Inverse(gyroInicial);
		}
		
		/// <summary>
		/// Makes the current device pose the new neutral view.
		/// </summary>
		public virtual void  CenterCam (){
			        gyroInicial =  Input.gyro.attitude;
			        gyroInicialInverted = Quaternion.Inverse(gyroInicial);
		}
		
	public virtual void  Main (){
	}
}
