/*
 * Advances the shader float _EnvTimer by speed each second, counting down instead when
 * flipDirection is set.
 */
using UnityEngine;

public class SetScrollSpeed : MonoBehaviour {
	
	public bool flipDirection=false;
	public float speed;
	
	private float timer=0.0f;
	
	void  Update (){
		timer += !flipDirection? Time.deltaTime*speed: Time.deltaTime*-speed;
		renderer.material.SetFloat("_EnvTimer", timer);
	}

	void Main () {

	}
}
