/*
 * Gives the attached rigidbody one impulse of thrust along world Z when it starts.
 */
using UnityEngine;

[System.Serializable]

public partial class AddImpulse : MonoBehaviour
{
	
	
	public float thrust ;
	
		
		public virtual void  Start (){
		rigidbody.AddForce(0, 0, 1 * thrust, ForceMode.Impulse);
		}
		
	public virtual void  Main (){
	}
}
