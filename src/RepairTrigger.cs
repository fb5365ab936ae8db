/*
 * Opens a repair panel when an object carrying SecureNafta enters this trigger and closes it when
 * that object leaves. While the object is inside, the naftaZone marker is hidden. Entries are
 * ignored for the first second after Start, gated by waitTime, but exits are not gated. Outside a
 * mission it also sets StatusManager.inRepairArea and opens the plain repair panel. During a
 * mission it opens the in-job variant and leaves inRepairArea unchanged.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class RepairTrigger : MonoBehaviour
{
	StatusManager statusManager;
	LevelManager levelManager;
	public PanelsManagerInGame panelsManagerInGame;
	DashboardManager dashboardManager;
	public MeshRenderer naftaZone;
	public bool waitTime ;
		
		
	public virtual void  Start (){
	        StartCoroutine(Timer());
	}
		
		public virtual IEnumerator Timer (){
	        yield return new WaitForSeconds(1);
	        waitTime = true;
	}
		
		public virtual void  OnTriggerEnter ( Collider collider  ){
	        SecureNafta controlSourceNafta;
	        controlSourceNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));
	        
	        // A Unity object converts to bool, so a collider without SecureNafta fails this test.
	        if(controlSourceNafta && waitTime)
	        {
	              naftaZone.enabled = false;
	
	             if(!levelManager.isInMission)
	             {
		             statusManager.inRepairArea = true;
		             panelsManagerInGame.OpenPanelRepair();
	             }
	             else
	             {
		             panelsManagerInGame.OpenPanelRepairInJob();
	             }

	        }
		
		
		}
	
		
		/// <summary>
		/// On exit during a mission, each panel that is open is closed and inRepairArea is cleared,
		/// covering both panels.
		/// </summary>
		public virtual void  OnTriggerExit ( Collider collider  ){
	
			bool afirmative = true;
			SecureNafta controlSourceNafta;
			controlSourceNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));
	        
			if(controlSourceNafta)
			{
				naftaZone.enabled = true;
				if(!levelManager.isInMission)
				{
					statusManager.inRepairArea = false;
					if(panelsManagerInGame.panelRepairStatus == afirmative)
					panelsManagerInGame.ClosePanelRepair();

				}
				else
				{
					if(panelsManagerInGame.panelRepairInJobStatus == afirmative)
					panelsManagerInGame.ClosePanelRepairInJob();

					statusManager.inRepairArea = false;
					if(panelsManagerInGame.panelRepairStatus == afirmative)
					panelsManagerInGame.ClosePanelRepair();

				}
			}
		
		}
		
	public virtual void  Main (){
			statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
			levelManager= (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
			panelsManagerInGame = (PanelsManagerInGame) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
			dashboardManager= (DashboardManager) GameObject.Find("Player").GetComponent(typeof(DashboardManager));
			// Takes the first MeshRenderer on the parent or any of its children, which can be this
			// object's own renderer.
			naftaZone = (MeshRenderer) this.gameObject.transform.parent.gameObject.GetComponentInChildren(typeof(MeshRenderer));
	}
}
