/*
 * Sets per-layer culling distances on the seven cameras held by CamaraManager and measures the
 * frame rate, optionally showing it on a label next to trafficQty. Outside a multiplayer server,
 * Awake hides every terrainParts renderer; on a server it removes the component. Start turns off
 * spherical culling and applies the distances once. If showFPS is off, Start destroys the
 * component after two seconds. debugCulling reapplies the distances every frame, so changes made
 * in the inspector take effect while running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class AutomaticLOD : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum ;
	private int frames ; 
	private float timeleft ;
	public UILabel labelFPS ;
	private CamaraManager camaraManager ;
	public float fps ;
	public bool showFPS ;
	public int distaciaCullingGral ;
	public int distanciaCars ;
	public int distanciaProps ;
	public int distanciaLightHalo ;
	public int distaciaIgnoreRayCast ;
	public float[] distancesCars ;
	public GameObject[] terrainParts ;
	public bool debugCulling ;
	public int trafficQty ;
	
	
		/// <summary>
		/// One entry per Unity layer (32). A zero entry makes the camera use its far clip plane for
		/// that layer.
		/// </summary>
		public AutomaticLOD (){
		
		//vector de distancias
	               distancesCars = new float[32];

		}
		
		public virtual void  Awake (){

				if(MPServer.isServerMP){
					Destroy(this);
				}

			       if(!MPServer.isServerMP){   //si es off line plano
	
				       int i= 0;
				       GameObject[] terr;
				       terr = terrainParts;
				       for (i =0; i <terr.Length; i++)
				       {
					       ((MeshRenderer) terr[i].GetComponent(typeof(MeshRenderer))).enabled = false;
				       }
				       
				       // After the renderers are hidden the array is dropped, so nothing later can
				       // read terrainParts.
				       terrainParts=null;
			   
			      }
			       

		}
		
		public virtual void  Start (){
			timeleft = updateInterval;
			
			camaraManager.cam1.layerCullSpherical = false;
			camaraManager.cam2.layerCullSpherical = false;
			camaraManager.cam3.layerCullSpherical = false;
			camaraManager.cam4.layerCullSpherical = false;
			camaraManager.camEspejo.layerCullSpherical = false;
			camaraManager.camBack.layerCullSpherical = false;
			camaraManager.camEnganche.layerCullSpherical = false;


			SetCulling();
			if(showFPS)
			{
				labelFPS.enabled = true;
			}
			else
			{
				StartCoroutine(Destroy());
			}
		}
		
		public virtual void  Update (){

			       	timeleft -= Time.deltaTime;
			        // Adding timeScale/deltaTime each frame and dividing by the frame count gives
			        // the mean rate. For example, about 25 frames of 0.02 s fill the 0.5 s
			        // interval, giving accum 1250 and fps 50.
			        accum += Time.timeScale/Time.deltaTime;
			        frames++;
			 
			        // Interval ended - compute fps and start new interval
			        if( timeleft <= 0.0f )
			        {
			        fps = accum/frames;

			            timeleft = updateInterval;
			            accum = 0.0f;
			            frames = 0;
			
			  		}
			  
			  		if(debugCulling)
		  			{
			  		SetCulling();
			  		print("DebugCulling");
			  		}
			  		
			  		if(showFPS)
			  		labelFPS.text=trafficQty + " / " + fps.ToString("F0") + " FPS";


 				
		}
		
		public virtual void  SetCulling (){
			
			            // The indices are layer numbers. Only layers 21, 25, 22, 2 and 15 get
			            // distances, and every other layer stays 0.
			            distancesCars[21]=distanciaCars; //cars
			  		distancesCars[25]=distanciaProps;  
			  		distancesCars[22]=distanciaLightHalo;
			  		distancesCars[2]=distaciaIgnoreRayCast;
			  		distancesCars[15]=distaciaCullingGral;
			  		
			  		// The same array is handed to all seven cameras, so every camera culls the
			  		// same layers at the same distances.
			  		camaraManager.cam1.layerCullDistances = distancesCars;
			  		camaraManager.cam2.layerCullDistances = distancesCars;
			  		camaraManager.cam3.layerCullDistances = distancesCars;
			  		camaraManager.cam4.layerCullDistances = distancesCars;
			  		camaraManager.camEspejo.layerCullDistances = distancesCars;
			  		camaraManager.camBack.layerCullDistances = distancesCars;
			  		camaraManager.camEnganche.layerCullDistances = distancesCars;
		}
		
		/// <summary>
		/// Waits two seconds, then removes this component, which ends both the FPS counting and the
		/// debug culling updates.
		/// </summary>
		public virtual IEnumerator  Destroy (){
			              yield return new WaitForSeconds(2);
			              Destroy(this);
		}
		
	public virtual void  Main (){
		labelFPS = (UILabel) GameObject.Find("LabelFPS").GetComponent(typeof(UILabel));
		camaraManager = (CamaraManager) GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));

	}
}
