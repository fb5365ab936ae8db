/*
 * Animates a barrier's local X rotation toward -80 (raised) or 0 (lowered) using a Lerp that
 * depends on frame rate. Lerp only approaches its target, so each motion stops once within 2
 * degrees (raise) or 1 degree (lower) of it. valor is written to the barrier every FixedUpdate, so
 * other code only needs to set subirBarrera or bajarBarrera.
 */
using UnityEngine;

[System.Serializable]
public partial class BarreraControl : MonoBehaviour
{
		public Transform barrera ;
	    public float valor ;
		public bool subirBarrera ;
		public bool bajarBarrera ;
		public float velocidad ;
		
		
		public virtual void  FixedUpdate (){
	           	if(subirBarrera)
					SubirBarrera();
					
				if(bajarBarrera)
					BajarBarrera();
					
				float _valor = valor;
					Vector3 _barrera = barrera.localEulerAngles;
					    float _x = _barrera.x = _valor;
					Vector3 _barreraB;
					   barrera.localEulerAngles = _barreraB = _barrera;
		}
		
		public virtual void  SubirBarrera (){
			valor = Mathf.Lerp(valor, -80, Time.deltaTime * velocidad);
		    if(valor <= -78)
		        subirBarrera = false;
		}
		
		public virtual void  BajarBarrera (){
			valor = Mathf.Lerp(valor, 0, Time.deltaTime * velocidad);
		    if(valor >= -1)
		        bajarBarrera = false;
		}
		
	public virtual void  Main (){
	}
}
