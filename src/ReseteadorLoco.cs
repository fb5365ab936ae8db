/*
 * In Awake, writes default PlayerPrefs for house0, trafficOn, textures and vegetationOn wherever a
 * key is absent, saving after each. Start then checks for the license key. If it is missing, Start
 * wipes all prefs, including those defaults, and loads SplashScreen after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class ReseteadorLoco : MonoBehaviour
{
	//script para guardar en memoria los prefs cuando falten los mismos por algu error
		
		public virtual void  Awake (){
	
			if(!PlayerPrefs.HasKey("house0")){
				PlayerPrefs.SetInt("house0",1);
				PlayerPrefs.Save();
			}
			

			
			if(!PlayerPrefs.HasKey("trafficOn")){
				PlayerPrefs.SetInt("trafficOn",1);
				PlayerPrefs.Save();
			}
			
			if(!PlayerPrefs.HasKey("textures")){
				PlayerPrefs.SetString("textures","Hi");
				PlayerPrefs.Save();
			}	

			
			if(!PlayerPrefs.HasKey("vegetationOn")){
				PlayerPrefs.SetInt("vegetationOn",1);
				PlayerPrefs.Save();
			}

		}
		
		public virtual IEnumerator  Start (){
			if(!PlayerPrefs.HasKey("license")){
			PlayerPrefs.DeleteAll();
			yield return new WaitForSeconds(0.3f);
			Application.LoadLevel("SplashScreen");
			}
		}
		
	public virtual void  Main (){
	}
}
