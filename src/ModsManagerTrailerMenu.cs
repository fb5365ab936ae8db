/*
 * Manages downloadable skin textures for trailers: each trailer index has a material in bodyMats,
 * an original texture in origBodyTex and a chosen texture name in currentBodyTex, persisted in
 * PlayerPrefs under "Trailer{n}Tex". Downloaded images are stored as Skin_0.jpg to Skin_3.jpg in a
 * per-trailer folder under persistentDataPath. RefreshDirData copies those file names into four
 * slot labels, and DeleteSlot and AssignTexture later read them back by slot number. Main must run
 * first because it resolves the scene references and the JobManager whose trailerNumber picks the
 * active trailer for most methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ModsManagerTrailerMenu : MonoBehaviour
{
	private JobManager jobManager;
	[HideInInspector]
	public UILabel debugLabel;
	[HideInInspector]
	public UILabel labelStatusDL;
	[HideInInspector]
	public GameObject label1;
	[HideInInspector]
	public GameObject label2;
	[HideInInspector]
	public GameObject label3;
	[HideInInspector]
	public GameObject label4;
	[HideInInspector]
	public GameObject label5;
	[HideInInspector]
	public UILabel labelURL;
	[HideInInspector]
	public LabelTraductorMenu traductorURL;
	[HideInInspector]
	public ButtonApplyModsTrailer buttonApplyMods;
	[HideInInspector]
	public GameObject selSprite1;
	[HideInInspector]
	public GameObject selSprite2;
	[HideInInspector]
	public GameObject selSprite3;
	[HideInInspector]
	public GameObject selSprite4;
	[HideInInspector]
	public GameObject selSprite5;
	/// <summary>
	/// Per-trailer folder last built by CreateDir or RefreshDirData, for the trailer selected at
	/// that moment.
	/// </summary>
	public System.IO.DirectoryInfo folderNew;
	/// <summary>
	/// Last persisted texture name for the active trailer, loaded by GetSavedTex; DeleteSlot
	/// compares the deleted file against it, so GetSavedTex must have run before a deletion.
	/// </summary>
	public string savedCurrentBodyTex;
	/// <summary>
	/// bodyMats, origBodyTex and currentBodyTex are parallel arrays indexed by trailer number, so
	/// they need at least as many entries as there are trailer numbers.
	/// </summary>
	public Material[] bodyMats;
	public Texture2D[] origBodyTex;
	public string[] currentBodyTex;
	[HideInInspector]
	public UISprite wifiSprite;
	[HideInInspector]
	public int number;
	/// <summary>
	/// Loads the saved texture name for every entry of currentBodyTex; its length, not bodyMats,
	/// sets how many keys are read.
	/// </summary>
	public virtual void  Awake(){
		int n = 0;
		foreach (var cTruck in currentBodyTex)
		{
			if (PlayerPrefs.HasKey("Trailer" + n.ToString() + "Tex" ))
				currentBodyTex[n] = PlayerPrefs.GetString("Trailer" + n.ToString() + "Tex");
			else
			{
				// A missing key is written back with the default name, so later reads of that key
				// always find a value.
				currentBodyTex[n] = "GTS Default Texture";
				PlayerPrefs.SetString("Trailer" + n.ToString() + "Tex", currentBodyTex[n]);
			}
			n ++;
		}
		PlayerPrefs.Save();		
	}
	public virtual void  Start (){
		// Passing 0 restores every material to its original texture before any saved skin is
		// applied.
		ResetTex(0);
		CreateDir();
	}
	/// <summary>
	/// Zero means all trailers, so trailer 0 cannot be reset on its own; ResetTex(2) resets only
	/// bodyMats[2].
	/// </summary>
	public virtual void  ResetTex ( int number  ){
		if ( number == 0 )
		{
			int c = 0;
			foreach (Material mat in bodyMats)
			{
				bodyMats[c].mainTexture = origBodyTex[c];
				c ++;	
			}	
		}
		else bodyMats[number].mainTexture = origBodyTex[number];
	}
	/// <summary>
	/// Rebuilds the slot list, waits 0.1 s, then applies the stored choice for the active trailer:
	/// the default name restores the original texture, any other name goes through LoadPPTexture.
	/// </summary>
	public virtual IEnumerator  GetPlPrefs (){
		RefreshDirData();
		yield return new WaitForSeconds ( 0.1f  );
		if ( currentBodyTex[jobManager.trailerNumber] == "GTS Default Texture" ) bodyMats[jobManager.trailerNumber].mainTexture = origBodyTex[jobManager.trailerNumber];
		else LoadPPTexture ( currentBodyTex[jobManager.trailerNumber], jobManager.trailerNumber  );	
	}
	public virtual void GetSavedTex(){
		// PlayerPrefs.GetString returns an empty string when the key is absent.
		savedCurrentBodyTex = PlayerPrefs.GetString("Trailer" + jobManager.trailerNumber + "Tex");
	}
	/// <summary>
	/// Shows every slot label and clears it, fills slots 2 to 5 from the folder, then hides the
	/// ones left empty; label1 is never changed here.
	/// </summary>
	public virtual void  RefreshDirData (){
		label2.SetActive(true);
		label3.SetActive(true);
		label4.SetActive(true);
		label5.SetActive(true);
		((UILabel)label2.GetComponent(typeof(UILabel))).text = "";
		((UILabel)label3.GetComponent(typeof(UILabel))).text = "";
		((UILabel)label4.GetComponent(typeof(UILabel))).text = "";
		((UILabel)label5.GetComponent(typeof(UILabel))).text = "";
		// Resets the URL input to the translated text.
		labelURL.text = traductorURL.traducedText;
		folderNew = new System.IO.DirectoryInfo(Application.persistentDataPath + "/"  + "trailer" + jobManager.trailerNumber) ;
		// If the folder is missing, labels 2 to 5 stay visible but empty, and SetSelSprite is not
		// called.
		if ( folderNew.Exists ){
			System.IO.FileInfo[] info = folderNew.GetFiles();
			foreach (System.IO.FileInfo file in info)
			{
				// Only the four Skin_N.jpg names are listed; any other file in the folder is
				// ignored.
				if ( file.Name.ToString() == "Skin_0.jpg" || file.Name.ToString() == "Skin_1.jpg" || file.Name.ToString() == "Skin_2.jpg" || file.Name.ToString() == "Skin_3.jpg"  ) 
				{
					// Each name goes into the first empty label, so slot order follows GetFiles
					// order, not the number in the file name.
					if (((UILabel)label2.GetComponent(typeof(UILabel))).text == "") ((UILabel)label2.GetComponent(typeof(UILabel))).text = file.Name.ToString();
					else if (((UILabel)label3.GetComponent(typeof(UILabel))).text == "") ((UILabel)label3.GetComponent(typeof(UILabel))).text = file.Name.ToString();
					else if (((UILabel)label4.GetComponent(typeof(UILabel))).text == "") ((UILabel)label4.GetComponent(typeof(UILabel))).text = file.Name.ToString();
					else if (((UILabel)label5.GetComponent(typeof(UILabel))).text == "") ((UILabel)label5.GetComponent(typeof(UILabel))).text = file.Name.ToString();
				}
			}
			SetSelSprite();
			if (((UILabel)label2.GetComponent(typeof(UILabel))).text == "") label2.SetActive(false);
			if (((UILabel)label3.GetComponent(typeof(UILabel))).text == "") label3.SetActive(false);
			if (((UILabel)label4.GetComponent(typeof(UILabel))).text == "") label4.SetActive(false);
			if (((UILabel)label5.GetComponent(typeof(UILabel))).text == "") label5.SetActive(false);
		}
	}
	public virtual void  CreateDir (){
		folderNew = new System.IO.DirectoryInfo(Application.persistentDataPath + "/"  + "trailer" + jobManager.trailerNumber.ToString()) ;
		if (  ! folderNew.Exists  ) folderNew.Create();
		RefreshDirData();
	}
	/// <summary>
	/// Downloads an image from the URL label into the first free Skin_N.jpg of the active trailer's
	/// folder and then refreshes the slots.
	/// </summary>
	public virtual IEnumerator  Submit (){
		int count = 0;
		wifiSprite.enabled = true;
		yield return new WaitForSeconds (  1  );
		// A filled label5 means all four slots are used, so the download is refused.
		if (((UILabel)label5.GetComponent(typeof(UILabel))).text != "")
		{
			labelStatusDL.text = "Error - No empty space, delete some texture first";
			wifiSprite.enabled = false;
		}
		else{
			WWW www = null;
			if (labelURL.text.StartsWith("www")) 
				www = new WWW("http://" + labelURL.text);
			else  
				www = new WWW(labelURL.text);
			while ( !www.isDone ) yield return new WaitForEndOfFrame ();
			if ( !string.IsNullOrEmpty(www.error)) {
				labelStatusDL.text = www.error;
				wifiSprite.enabled = false;
			}
			else {
					string fullPath = null;
					fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString() + "/"  + "Skin_" + count.ToString() + ".jpg";
					// Picks the lowest free index: with Skin_0.jpg and Skin_1.jpg present, the
					// loop stops at count 2 and writes Skin_2.jpg.
					if (  ! System.IO.File.Exists(fullPath) ) System.IO.File.WriteAllBytes(fullPath, www.bytes);
					else{
						while (System.IO.File.Exists(fullPath))
						{
							count ++;
							fullPath = Application.persistentDataPath+ "/" + "trailer" + jobManager.trailerNumber.ToString()+ "/" + "Skin_" +count.ToString() + ".jpg";
							// Waits one frame per probed name.
							yield return new WaitForEndOfFrame ();
						}
						System.IO.File.WriteAllBytes(fullPath, www.bytes);
					} 
					wifiSprite.enabled = false;
					yield return new WaitForSeconds (  0.3f  );
					RefreshDirData();
					SetSelSprite();
					yield return new WaitForSeconds (  2  );
					// After 2 s the status text is cleared, removing any message left by an
					// earlier failed attempt.
					labelStatusDL.text = "";
			}
		}
	}
	/// <summary>
	/// Deletes the file named by slot label number (2 to 5) and then reloads the saved texture
	/// state; any other number leaves fullPath null, which File.Delete rejects with an exception.
	/// </summary>
	public virtual IEnumerator  DeleteSlot ( int number  ){
		string fullPath = null;
		string fileName = null;
		if ( number == 2 ){
			fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString() + "/"  + ((UILabel)label2.GetComponent(typeof(UILabel))).text;
			fileName = ((UILabel)label2.GetComponent(typeof(UILabel))).text;
		}
		else if ( number == 3 ){	
			fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString()+ "/" + ((UILabel)label3.GetComponent(typeof(UILabel))).text;
			fileName = ((UILabel)label3.GetComponent(typeof(UILabel))).text;
		}
		else if ( number == 4 ){
			fullPath = Application.persistentDataPath +   "/" + "trailer" + jobManager.trailerNumber.ToString() +  "/" + ((UILabel)label4.GetComponent(typeof(UILabel))).text;
			fileName = ((UILabel)label4.GetComponent(typeof(UILabel))).text;
		}
		else if ( number == 5 ){
			fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString() + "/" + ((UILabel)label5.GetComponent(typeof(UILabel))).text;
			fileName = ((UILabel)label5.GetComponent(typeof(UILabel))).text;
		}
		System.IO.File.Delete(fullPath);	
		yield return new WaitForSeconds (  0.3f  );
		// Deleting the saved skin reverts the trailer to the default texture and persists that.
		if ( fileName == savedCurrentBodyTex ){
			currentBodyTex[jobManager.trailerNumber] = "GTS Default Texture";
			PlayerPrefs.SetString("Trailer" + jobManager.trailerNumber + "Tex", "GTS Default Texture");
			GetSavedTex();
		}
		else {
			// Deleting another slot drops any unsaved selection by restoring the saved name, and
			// disables the apply button.
			currentBodyTex[jobManager.trailerNumber] = savedCurrentBodyTex;
			PlayerPrefs.SetString("Trailer" + jobManager.trailerNumber + "Tex", currentBodyTex[jobManager.trailerNumber]);
			GetSavedTex();
			buttonApplyMods.DisableButton();
		}
		PlayerPrefs.Save();
		// Awake reloads every entry of currentBodyTex from PlayerPrefs, and GetPlPrefs then
		// re-applies the active trailer's texture after its 0.1 s delay.
		Awake();
		StartCoroutine(GetPlPrefs());
		RefreshDirData();
		SetSelSprite();
	}
	/// <summary>
	/// Applies slot 0 (original texture) or slots 2 to 5 (a downloaded file) to the active trailer;
	/// the choice only changes currentBodyTex in memory until SavePPrefs runs.
	/// </summary>
	public virtual void AssignTexture(int number){
		string fullPath = null;
		if (number == 0)
		{
			bodyMats[jobManager.trailerNumber].mainTexture = origBodyTex[jobManager.trailerNumber];
			currentBodyTex[jobManager.trailerNumber] = "GTS Default Texture";
			RefreshDirData();
		}
		else {
			if ( number == 2 ){
				fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString() + "/"  + ((UILabel)label2.GetComponent(typeof(UILabel))).text;
				// The name is taken before RefreshDirData, which rewrites the labels.
				currentBodyTex[jobManager.trailerNumber] = ((UILabel)label2.GetComponent(typeof(UILabel))).text;
			}
			else if ( number == 3 ){	
				fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString()+ "/" + ((UILabel)label3.GetComponent(typeof(UILabel))).text;
				currentBodyTex[jobManager.trailerNumber] = ((UILabel)label3.GetComponent(typeof(UILabel))).text;
			}
			else if ( number == 4 ){
				fullPath = Application.persistentDataPath +   "/" + "trailer" + jobManager.trailerNumber.ToString() +  "/" + ((UILabel)label4.GetComponent(typeof(UILabel))).text;
				currentBodyTex[jobManager.trailerNumber] = ((UILabel)label4.GetComponent(typeof(UILabel))).text;
			}
			else if ( number == 5 ){
				fullPath = Application.persistentDataPath + "/" + "trailer" + jobManager.trailerNumber.ToString() + "/" + ((UILabel)label5.GetComponent(typeof(UILabel))).text;
				currentBodyTex[jobManager.trailerNumber] = ((UILabel)label5.GetComponent(typeof(UILabel))).text;
			}
			// For numbers other than 0 and 2 to 5, fullPath stays null and ReadAllBytes throws.
			RefreshDirData();
			Texture2D aTexture = null;
			byte[] bytes = null;
			bytes = System.IO.File.ReadAllBytes(fullPath);
			// The 2x2 size is a placeholder; LoadImage resizes the texture to the decoded image.
			aTexture = new Texture2D(2, 2);
			aTexture.LoadImage(bytes);
			bodyMats[jobManager.trailerNumber].mainTexture = aTexture;
		}
	}
	/// <summary>
	/// Waits until the end of the frame, then writes the active trailer's current choice.
	/// </summary>
	public virtual IEnumerator  SavePPrefs (){
		yield return new WaitForEndOfFrame ();
		PlayerPrefs.SetString("Trailer" + jobManager.trailerNumber + "Tex", currentBodyTex[jobManager.trailerNumber]);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Only the four Skin_N.jpg names resolve to a path; the file comes from the truckNumber folder
	/// but is applied to the material of jobManager.trailerNumber.
	/// </summary>
	public virtual void  LoadPPTexture ( string texNumber , int truckNumber  ){
		string fullPath = null;
		if ( texNumber == "Skin_0.jpg" ) fullPath = Application.persistentDataPath + "/" + "trailer" + truckNumber + "/"  + "Skin_0.jpg";
		else if ( texNumber == "Skin_1.jpg" ) fullPath = Application.persistentDataPath + "/" + "trailer" + truckNumber + "/"  + "Skin_1.jpg";
		else if ( texNumber == "Skin_2.jpg" ) fullPath = Application.persistentDataPath + "/" + "trailer" + truckNumber + "/"  + "Skin_2.jpg";
		else if ( texNumber == "Skin_3.jpg" ) fullPath = Application.persistentDataPath + "/" + "trailer" + truckNumber + "/"  + "Skin_3.jpg";
		// An unknown name leaves fullPath null, and File.Exists returns false for null, so it
		// falls into the else branch like a deleted file.
		if (System.IO.File.Exists(fullPath)){
			Texture2D aTexture = null;
			byte[] bytes = null;
			bytes = System.IO.File.ReadAllBytes(fullPath);
			aTexture = new Texture2D(2, 2);
			aTexture.LoadImage(bytes);
			bodyMats[jobManager.trailerNumber].mainTexture = aTexture;
		}
		else {
			// A missing file reverts the choice to the default name and persists it.
			currentBodyTex[jobManager.trailerNumber] = "GTS Default Texture";
			StartCoroutine(SavePPrefs());
		}
	}
	/// <summary>
	/// Marks the first label whose text equals the active trailer's choice; if none match, all five
	/// sprites keep their current state.
	/// </summary>
	public virtual void SetSelSprite(){
		if (((UILabel)label1.GetComponent(typeof(UILabel))).text == currentBodyTex[jobManager.trailerNumber]){
			selSprite1.SetActive(true);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label2.GetComponent(typeof(UILabel))).text == currentBodyTex[jobManager.trailerNumber]){
			selSprite1.SetActive(false);
			selSprite2.SetActive(true);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label3.GetComponent(typeof(UILabel))).text == currentBodyTex[jobManager.trailerNumber]){
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(true);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label4.GetComponent(typeof(UILabel))).text == currentBodyTex[jobManager.trailerNumber]){
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(true);
			selSprite5.SetActive(false);
		}		
		else if (((UILabel)label5.GetComponent(typeof(UILabel))).text == currentBodyTex[jobManager.trailerNumber]){
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(true);
		}		
	}
	/// <summary>
	/// Resolves every UI reference by GameObject name and the JobManager on this object; it must
	/// run before any method that reads jobManager or the labels.
	/// </summary>
	public virtual void Main (){
		jobManager = ((JobManager)GetComponent(typeof(JobManager)));
		debugLabel = ((UILabel)(GameObject.Find("Debug").GetComponent(typeof(UILabel))));
		labelStatusDL = ((UILabel)(GameObject.Find("LabelStatusDLTrailer").GetComponent(typeof(UILabel))));
		label1 = GameObject.Find("LabelModsTrailer1");
		label2 = GameObject.Find("LabelModsTrailer2");
		label3 = GameObject.Find("LabelModsTrailer3");
		label4 = GameObject.Find("LabelModsTrailer4");
		label5 = GameObject.Find("LabelModsTrailer5");
		// The URL label and its translator are both found among the children of the same input
		// object.
		labelURL = ((UILabel)(GameObject.Find("InputURLTrailer").GetComponentInChildren(typeof(UILabel))));
		traductorURL = (LabelTraductorMenu)GameObject.Find("InputURLTrailer").GetComponentInChildren(typeof(LabelTraductorMenu));
		buttonApplyMods = (ButtonApplyModsTrailer)GameObject.Find("ButtonApplyModsTrailer").GetComponent(typeof(ButtonApplyModsTrailer));
		selSprite1 = GameObject.Find("SelSpriteTrailer1");
		selSprite2 = GameObject.Find("SelSpriteTrailer2");
		selSprite3 = GameObject.Find("SelSpriteTrailer3");
		selSprite4 = GameObject.Find("SelSpriteTrailer4");
		selSprite5 = GameObject.Find("SelSpriteTrailer5");
		wifiSprite = ((UISprite)(GameObject.Find("WifiSprite").GetComponent(typeof(UISprite))));
	}
}
