/*
 * Every second, swaps the sprite on the ButtonGames child between "moreGames" and "moreGames+". It
 * keeps doing this while the button object exists, and the loop ends once the object is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class BlinkMoreGames : MonoBehaviour
{
	
		public GameObject buttonGames ;
		
	public virtual void Start(){
	StartCoroutine(Blink());
	}
	
		
		public virtual IEnumerator  Blink (){
			while(buttonGames)
			{
		 	yield return new WaitForSeconds(1);
		    ((UISprite) buttonGames.GetComponentInChildren(typeof(UISprite))).spriteName = "moreGames";

		    yield return new WaitForSeconds(1);
		    ((UISprite) buttonGames.GetComponentInChildren(typeof(UISprite))).spriteName = "moreGames+";
		    }
		}
		
	public virtual void Main(){
		buttonGames = GameObject.Find("ButtonGames");
	}
}
