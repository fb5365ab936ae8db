/*
 * Opens the jobs menu on press after checking that the player may take a job. With no current
 * driver, a missing truck, zero fuel or zero health each shows a generic text panel instead;
 * otherwise the jobs panels open, handled differently when already in a mission. A driver whose
 * status is "noJob" also gets the jobs panels, and any other status shows a message before the
 * truck selection panels return. Main must run first to find the managers on LevelManager and the
 * camera switch on CameraButton.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class BotonJobs : MonoBehaviour {

	private PanelsManager panelsManager;
	private JobManager jobManager;
	private MenuManager menuManager;
	private TruckSelection truckSelection;
	private CamaraManagerMenu camaraManagerMenu;
	private DriversManager driversManager;
	
	public bool pressed;

	/// <summary>
	/// Runs as a coroutine so it can wait one frame for a camera switch or 5.5 seconds for a
	/// message; a release only updates pressed.
	/// </summary>
	public IEnumerator OnPress(object isPressed) {
		
		pressed = (bool)isPressed; //  Converting.

		if ((bool)isPressed) {
			/* Buttons Functions  */
			if (driversManager.drvCurrent == -1) {
				
				if (truckSelection.selectedTruck == -1) {				
					panelsManager.ClosePanel("PanelSelectTruck",5);
					panelsManager.ClosePanel("PanelMenu",5); 
					panelsManager.OpenPanel("PanelGenericText",7,5,0);
				} else if (menuManager.fuelSelected <= 0){
					panelsManager.ClosePanel("PanelSelectTruck",3);
					panelsManager.ClosePanel("PanelMenu",3);
					panelsManager.OpenPanel("PanelGenericText",1,3,0);
				} else if (menuManager.healthSelected <=0){
					panelsManager.ClosePanel("PanelSelectTruck",3);
					panelsManager.ClosePanel("PanelMenu",3); 
					panelsManager.OpenPanel("PanelGenericText",2,3,0);	
				} else {
					
					if (menuManager.isInMission) {
				
						panelsManager.CloseAll();

						panelsManager.ClosePanel("Trucks",0);

					// The jobs panels open only if they are not already shown, so a second press
					// while they are open changes nothing further.
					if (! panelsManager.panelMenuJobsStatus){

						// When another camera is active, camaraManagerMenu.OnPress gets true and,
						// one frame later, false, which amounts to a full press and release of the
						// camera button.
						if (! camaraManagerMenu.mainCamera.enabled){
						
							/* Change to Main Camera*/
							camaraManagerMenu.OnPress(isPressed);
							
							/* Waiting for camera change*/
							yield return new WaitForEndOfFrame();
							
							/* Change to Object Camera*/
							camaraManagerMenu.OnPress(!( bool)isPressed); 

						}
						
						panelsManager.OpenPanel("PanelMenuJobs",0,0,0);
						
						panelsManager.OpenPanel("PanelSelectJobs",0,0,0);
						
						// In a mission the job buttons are closed rather than opened, and
						// jobManager.OpenInMission handles the selection.
						panelsManager.CloseJobButtons();
						
						jobManager.OpenInMission();
							
					}
						
					} else {
						
						panelsManager.CloseAll();
						
						panelsManager.ClosePanel("Trucks",0);
						
						// Outside a mission the job buttons open before the status check, so they
						// show even when the jobs panels are already open.
						panelsManager.OpenJobButtons();
						
					if (! panelsManager.panelMenuJobsStatus){

						if (! camaraManagerMenu.mainCamera.enabled){
						
							/* Change to Main Camera*/
							camaraManagerMenu.OnPress(isPressed);
							
							/* Waiting for camera change*/
							yield return new WaitForEndOfFrame();
							
							/* Change to Object Camera*/
							camaraManagerMenu.OnPress(!(bool) isPressed); 

						}
						
						panelsManager.OpenPanel("PanelMenuJobs",0,0,0);
					
						panelsManager.OpenPanel("PanelSelectJobs",0,0,0);

						}
					}
				} 
			} else if (driversManager.drvStatus == "noJob"){

				panelsManager.CloseAll();
				
				panelsManager.ClosePanel("Trucks",0);
				
				if (! panelsManager.panelMenuJobsStatus){
					
					if (! camaraManagerMenu.mainCamera.enabled){

						/* Change to Main Camera*/
						camaraManagerMenu.OnPress(isPressed);
						
						/* Waiting for camera change*/
						yield return new WaitForEndOfFrame();
						
						/* Change to Object Camera*/
						camaraManagerMenu.OnPress(!( bool)isPressed); 

					}
					 
					// On this path the job buttons open only together with the jobs panels.
					panelsManager.OpenJobButtons();

					panelsManager.OpenPanel("PanelMenuJobs",0,0,0);
					
					panelsManager.OpenPanel("PanelSelectJobs",0,0,0);

				}
				
			} else{

				// For any other driver status, everything is hidden, a generic text panel is
				// shown, and after 5.5 seconds the truck selection panels reopen.
				panelsManager.ClosePanel("All",0); 
				panelsManager.ClosePanel("Trucks",0); 
				panelsManager.OpenPanel("PanelGenericText",41,5,0); 
				
				yield return new WaitForSeconds(5.5f);
				
				panelsManager.OpenPanel("Trucks",0,0,0); 
				panelsManager.OpenPanel("PanelMenu",0,0,0); 
				panelsManager.OpenPanel("PanelSelectTruck",0,0,0); 

			}

		}
		
	}

	public void Main (){

		// Each lookup expects the named object and component to exist in the scene before OnPress
		// is first called.
		panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof (PanelsManager));
		jobManager = (JobManager) GameObject.Find("LevelManager").GetComponent(typeof (JobManager));
		menuManager =(MenuManager) GameObject.Find("LevelManager").GetComponent(typeof (MenuManager));
		truckSelection = (TruckSelection) GameObject.Find("LevelManager").GetComponent(typeof (TruckSelection));
		camaraManagerMenu = (CamaraManagerMenu) GameObject.Find("CameraButton").GetComponent(typeof (CamaraManagerMenu));
		driversManager = (DriversManager) GameObject.Find("LevelManager").GetComponent(typeof (DriversManager));
	}

}
