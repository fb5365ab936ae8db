/*
 * Holds a truck's menu data: specs, license requirements, job lists, suspension limits and light
 * colors. SetLightsColor applies the stored colors to the light materials' _TintColor and to the
 * front Light. SaveLightsColor stores them in PlayerPrefsX under keys built from the truck index.
 * CheckLicenses rewrites the job list using jobManager and menuManager, which Main must set first.
 */
using UnityEngine;

[System.Serializable]
public class TruckDataMenu : MonoBehaviour
{
	private JobManager jobManager;
	private MenuManager menuManager;
	

	public string truckName;
	public string fileName;
	public int price;
	public string engine;
	public string power;
	public string torque;
	public string gears;
	public string speed;
	public int tanks;
	public string traction;
	
	public string[] licensesNeed;
	/// <summary>
	/// Indexes into jobManager.trailerDataMenus.
	/// </summary>
	public int[] jobs;
	public int[] noJobs;
	
	public float[] suspDistFrontLim;
	public float[] suspSpringFrontLim;
	public float[] suspDamperFrontLim;
	public float[] suspDistRearLim;
	public float[] suspSpringRearLim;
	public float[] suspDamperRearLim;
	public float suspDistFront;
	public float suspSpringFront;
	public float suspDamperFront;
	public float suspDistRear;
	public float suspSpringRear;
	public float suspDamperRear;
	
	public GameObject littleLights;
	public GameObject cabinLights;
	public GameObject frontLights;
	public Light fronLight;
	public Color c_LittleLights;
	public Color c_CabinLights;
	public Color c_FrontLights;
	public int initFrontLightColor = 3;
	
	public bool brakeAssist;
	
	
	public virtual void  SetLightsColor()
	{
				
		if (littleLights)
			littleLights.renderer.material.SetColor ("_TintColor", c_LittleLights);
		
		if (cabinLights)
			cabinLights.renderer.material.SetColor ("_TintColor", c_CabinLights);
		
		if (frontLights)
		{
			// When frontLights is set, fronLight must be assigned too, since its color is set
			// without a check.
			frontLights.renderer.material.SetColor ("_TintColor", c_FrontLights);
			fronLight.color = c_FrontLights;
		}
	}
	
	public virtual void  SaveLightsColor(int selectedTruck)
	{	
		if (littleLights)
			PlayerPrefsX.SetColor( "truck" + selectedTruck + "LitLigFull" , c_LittleLights );
		
		if (cabinLights)
			PlayerPrefsX.SetColor( "truck" + selectedTruck + "CabLigFull" , c_CabinLights );
		
		if (frontLights)
			PlayerPrefsX.SetColor( "truck" + selectedTruck + "FrontLigFull" , c_FrontLights );
	}
	
	public virtual void  CheckLicenses()
	{
		// Runs only in the Menu scene. The first loop keeps the last job whose trailer accepts the
		// current license, or 0 if none does. The second loop overwrites every job that doesn't
		// accept it with that one. Example: jobs {4,7,9} with only 7 allowed becomes {7,7,7}. With
		// none allowed, every entry becomes 0. The array is changed in place.
		if (Application.loadedLevelName == "Menu")
		{
			int a = 0;
			for (int i = 0; i < jobs.Length; i+=1)			
				if (System.Array.IndexOf(jobManager.trailerDataMenus[jobs[i]].licensesNeed, menuManager.license) > -1)
					a = jobs[i];
			
			for (int i = 0; i < jobs.Length; i+=1)
				if (System.Array.IndexOf(jobManager.trailerDataMenus[jobs[i]].licensesNeed, menuManager.license) < 0)				
					jobs[i] = a;			
		}
	}
	
	public virtual void Main ()
	{
		jobManager = (JobManager) GameObject.Find("LevelManager").GetComponent(typeof(JobManager));
		menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
	}
}
