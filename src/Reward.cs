/*
 * Ten seconds after Start, sets audioMotorAI's minimum distance to 8; Main fills audioMotorAI from
 * this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Reward : MonoBehaviour
{
	public AudioSource audioMotorAI;
	public void  Start (){
		StartCoroutine (Delay());
	}
	public IEnumerator  Delay (){
		yield return new WaitForSeconds (10);
		audioMotorAI.minDistance = 8;
	}
	public void  Main (){
		audioMotorAI = (AudioSource) GetComponent (typeof(AudioSource));
	}
}
