/*
 * Manages per-truck body skins stored as JPG files under the app's persistent data folder, in
 * folders named truck plus the truck index. It lists up to four skin files into menu slots,
 * downloads new skins from a URL, deletes them, and applies the chosen image to the truck's body
 * material. The choice for each truck is kept in memory in currentBodyTex and saved to PlayerPrefs
 * under a "Truck{index}Tex" key; "GTS Default Texture" marks the truck's original texture.
 * RefreshDirData rebuilds the slot labels and SetSelSprite highlights the slot whose label matches
 * the current choice. Main looks up the scene references that every other method relies on.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ModsManagerMenu : MonoBehaviour
{
	private TruckSelection truckSelection;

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
	public ButtonApplyMods buttonApplyMods;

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
	/// Reused as a scratch handle by RefreshDirData and CreateDir, which each point it at a new
	/// folder before using it.
	/// </summary>
	public System.IO.DirectoryInfo folderNew;

	/// <summary>
	/// The choice saved in PlayerPrefs for the current truck, as read by GetSavedTex; DeleteSlot
	/// compares the deleted file with it.
	/// </summary>
	public string savedCurrentBodyTex;

	/// <summary>
	/// Indexed by truck number, in parallel with origBodyTex and currentBodyTex.
	/// </summary>
	public Material[] bodyMats;

	public Texture2D[] origBodyTex;

	/// <summary>
	/// One entry per truck: either a skin file name such as "Skin_1.jpg" or the default marker.
	/// </summary>
	public string[] currentBodyTex;

	[HideInInspector]
	public UISprite wifiSprite;

	[HideInInspector]
	public int number;

	/// <summary>
	/// Loads each truck's saved choice, keyed as "Truck" + index + "Tex" (truck 2 gives
	/// "Truck2Tex"). Missing keys are seeded with the default marker and written back, so later
	/// reads always find a value.
	/// </summary>
	public virtual void Awake()
	{
		for (int i = 0; i < currentBodyTex.Length; i++)
		{
			if (PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", i.ToString()), "Tex")))
			{
				currentBodyTex[i] = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", i.ToString()), "Tex"));
			}
			else
			{
				currentBodyTex[i] = "GTS Default Texture";
				PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", i.ToString()), "Tex"), currentBodyTex[i]);
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// CreateDir uses truckSelection and the label fields, so Main has to have run before this.
	/// </summary>
	public virtual void Start()
	{
		ResetTex();
		CreateDir();
	}

	/// <summary>
	/// 0 means every truck, so index 0 cannot be reset on its own. For example, ResetTex(3)
	/// restores only bodyMats[3], while ResetTex(0) loops over the whole array.
	/// </summary>
	public virtual void ResetTex(int number = 0)
	{
		if (number == 0)
		{
			for (int i = 0; i < bodyMats.Length; i++)
			{
				bodyMats[i].mainTexture = origBodyTex[i];
			}
		}
		else
		{
			bodyMats[number].mainTexture = origBodyTex[number];
		}
	}

	/// <summary>
	/// A coroutine. It rebuilds the slot list, waits 0.1 s, then applies the current truck's stored
	/// choice: the original texture for the default marker, otherwise the file loaded through
	/// LoadPPTexture.
	/// </summary>
	public virtual System.Collections.IEnumerator GetPlPrefs()
	{
		RefreshDirData();
		yield return new WaitForSeconds(0.1f);
		if (currentBodyTex[truckSelection.currentTruck] == "GTS Default Texture")
		{
			bodyMats[truckSelection.currentTruck].mainTexture = origBodyTex[truckSelection.currentTruck];
		}
		else
		{
			LoadPPTexture(currentBodyTex[truckSelection.currentTruck], truckSelection.currentTruck);
		}
	}

	public virtual void GetSavedTex()
	{
		// The key is built the same way as in Awake, so this reads the same entry that Awake and
		// SavePPrefs write.
		savedCurrentBodyTex = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", truckSelection.currentTruck), "Tex"));
	}

	/// <summary>
	/// Slots 2 to 5 are cleared and shown again before the folder is scanned, so stale names from
	/// another truck never remain. label1 is never changed here.
	/// </summary>
	public virtual void RefreshDirData()
	{
		label2.SetActive(true);
		label3.SetActive(true);
		label4.SetActive(true);
		label5.SetActive(true);
		((UILabel)label2.GetComponent(typeof(UILabel))).text = string.Empty;
		((UILabel)label3.GetComponent(typeof(UILabel))).text = string.Empty;
		((UILabel)label4.GetComponent(typeof(UILabel))).text = string.Empty;
		((UILabel)label5.GetComponent(typeof(UILabel))).text = string.Empty;
		// Resets the URL input's text to the translator component's text.
		labelURL.text = traductorURL.traducedText;
		folderNew = new System.IO.DirectoryInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck));
		// When the folder is missing, the four slots stay visible but empty and the highlight is
		// not updated.
		if (folderNew.Exists)
		{
			System.IO.FileInfo[] files = folderNew.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				// Only Skin_0 to Skin_3 are listed, each in the first empty slot in the order
				// GetFiles returns them. For example, with Skin_0.jpg and Skin_2.jpg present,
				// those names go into label2 and label3, and label4 and label5 are hidden below.
				if (((files[i].Name.ToString() == "Skin_0.jpg") || (files[i].Name.ToString() == "Skin_1.jpg")) || (files[i].Name.ToString() == "Skin_2.jpg") || (files[i].Name.ToString() == "Skin_3.jpg"))
				{
					if (((UILabel)label2.GetComponent(typeof(UILabel))).text == string.Empty)
					{
						((UILabel)label2.GetComponent(typeof(UILabel))).text = files[i].Name.ToString();
					}
					else
					{
						if (((UILabel)label3.GetComponent(typeof(UILabel))).text == string.Empty)
						{
							((UILabel)label3.GetComponent(typeof(UILabel))).text = files[i].Name.ToString();
						}
						else
						{
							if (((UILabel)label4.GetComponent(typeof(UILabel))).text == string.Empty)
							{
								((UILabel)label4.GetComponent(typeof(UILabel))).text = files[i].Name.ToString();
							}
							else
							{
								if (((UILabel)label5.GetComponent(typeof(UILabel))).text == string.Empty)
								{
									((UILabel)label5.GetComponent(typeof(UILabel))).text = files[i].Name.ToString();
								}
							}
						}
					}
				}
			}
			// This runs while the labels are filled, so the highlight can match a slot before the
			// empty ones are hidden.
			SetSelSprite();
			if (((UILabel)label2.GetComponent(typeof(UILabel))).text == string.Empty)
			{
				label2.SetActive(false);
			}
			if (((UILabel)label3.GetComponent(typeof(UILabel))).text == string.Empty)
			{
				label3.SetActive(false);
			}
			if (((UILabel)label4.GetComponent(typeof(UILabel))).text == string.Empty)
			{
				label4.SetActive(false);
			}
			if (((UILabel)label5.GetComponent(typeof(UILabel))).text == string.Empty)
			{
				label5.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Creates, for each entry in trucksFileNames, the folder truck{i}, its glass subfolder and a
	/// small text marker file named after the truck. Existing folders and files are left alone, so
	/// it can run on every start.
	/// </summary>
	public virtual void CreateDir()
	{
		string path;
		byte[] bytes;
		string[] fileNames = truckSelection.trucksFileNames;
		for (int i = 0; i < fileNames.Length; i++)
		{
			// The index i, not the file name, decides the folder name, matching the truck numbers
			// used elsewhere.
			folderNew = new System.IO.DirectoryInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/truck"), i));
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath.ToString(), "/truck"), i), "/"), truckSelection.trucksFileNames[i]), ".txt");
			bytes = System.Text.Encoding.UTF8.GetBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition("This is the ", truckSelection.trucksFileNames[i]), " folder"));
			if (!folderNew.Exists)
			{
				folderNew.Create();
			}
			folderNew = new System.IO.DirectoryInfo(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath.ToString(), "/truck"), i), "/glass"));
			if (!folderNew.Exists)
			{
				folderNew.Create();
			}
			if (!System.IO.File.Exists(path))
			{
				System.IO.File.WriteAllBytes(path, bytes);
			}
		}
		print(Application.persistentDataPath);
		// Fills the slots for the selected truck once its folder is sure to exist.
		RefreshDirData();
	}

	/// <summary>
	/// Coroutine that downloads the image at the URL label into the current truck's folder. The
	/// wifi sprite stays visible during the wait and the transfer.
	/// </summary>
	public virtual System.Collections.IEnumerator Submit()
	{
		int n = 0;
		wifiSprite.enabled = true;
		yield return new WaitForSeconds(1f);
		// label5 holds a name only when all four slots are filled, so this is the "folder full"
		// test.
		if (((UILabel)label5.GetComponent(typeof(UILabel))).text != string.Empty)
		{
			labelStatusDL.text = "Error - No empty space, delete some texture first";
			wifiSprite.enabled = false;
		}
		else
		{
			WWW www = null;
			if (labelURL.text.StartsWith("www"))
			{
				www = new WWW(RuntimeServices.op_Addition("http://", labelURL.text));
			}
			else
			{
				www = new WWW(labelURL.text);
			}
			// Checks once per frame until the request finishes instead of blocking the main
			// thread.
			while (!www.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			if (!string.IsNullOrEmpty(www.error))
			{
				labelStatusDL.text = www.error;
				wifiSprite.enabled = false;
			}
			else
			{
				string path = null;
				// Picks the lowest free Skin_n.jpg, starting at 0.
				path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), "Skin_"), n), ".jpg");
				if (!System.IO.File.Exists(path))
				{
					System.IO.File.WriteAllBytes(path, www.bytes);
				}
				else
				{
					// Probes upward one frame at a time. For example, with Skin_0 and Skin_1
					// present, n goes to 1 and then 2, and the bytes are written to Skin_2.jpg.
					while (System.IO.File.Exists(path))
					{
						n = n + 1;
						path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), "Skin_"), n), ".jpg");
						yield return new WaitForEndOfFrame();
					}
					System.IO.File.WriteAllBytes(path, www.bytes);
				}
				wifiSprite.enabled = false;
				yield return new WaitForSeconds(0.3f);
				RefreshDirData();
				SetSelSprite();
				// The status text stays on screen for 2 s and is then cleared.
				yield return new WaitForSeconds(2f);
				labelStatusDL.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Deletes the skin file shown in slot label2 to label5 (number 2 to 5), then brings the
	/// current and saved choices back in line with the files that remain. savedCurrentBodyTex has
	/// to be filled by GetSavedTex beforehand for the comparison below.
	/// </summary>
	public virtual System.Collections.IEnumerator DeleteSlot(int number)
	{
		string path = null;
		string fileName = null;
		if (number == 2)
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label2.GetComponent(typeof(UILabel))).text);
			fileName = ((UILabel)label2.GetComponent(typeof(UILabel))).text;
		}
		else if (number == 3)
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label3.GetComponent(typeof(UILabel))).text);
			fileName = ((UILabel)label3.GetComponent(typeof(UILabel))).text;
		}
		else if (number == 4)
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label4.GetComponent(typeof(UILabel))).text);
			fileName = ((UILabel)label4.GetComponent(typeof(UILabel))).text;
		}
		else if (number == 5)
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label5.GetComponent(typeof(UILabel))).text);
			fileName = ((UILabel)label5.GetComponent(typeof(UILabel))).text;
		}
		System.IO.File.Delete(path);
		// Waits 0.3 s after the delete before the checks below.
		yield return new WaitForSeconds(0.3f);
		// If the deleted file was the saved choice, the saved entry falls back to the default
		// marker. Otherwise any unsaved selection is discarded in favour of the saved one, and the
		// apply button is disabled.
		if (fileName == savedCurrentBodyTex)
		{
			currentBodyTex[truckSelection.currentTruck] = "GTS Default Texture";
			PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", truckSelection.currentTruck), "Tex"), "GTS Default Texture");
			GetSavedTex();
		}
		else
		{
			currentBodyTex[truckSelection.currentTruck] = savedCurrentBodyTex;
			PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", truckSelection.currentTruck), "Tex"), currentBodyTex[truckSelection.currentTruck]);
			GetSavedTex();
			buttonApplyMods.DisableButton();
		}
		PlayerPrefs.Save();
		// Awake reloads every truck's choice from PlayerPrefs, and GetPlPrefs then reapplies the
		// current truck's texture after its 0.1 s wait.
		Awake();
		StartCoroutine(GetPlPrefs());
		RefreshDirData();
		SetSelSprite();
	}

	/// <summary>
	/// Previews a choice without saving it; SavePPrefs stores it. 0 restores the original texture,
	/// and 2 to 5 load the file named in that slot.
	/// </summary>
	public virtual void AssignTexture(int number)
	{
		string path = null;
		if (number == 0)
		{
			bodyMats[truckSelection.currentTruck].mainTexture = origBodyTex[truckSelection.currentTruck];
			currentBodyTex[truckSelection.currentTruck] = "GTS Default Texture";
			RefreshDirData();
		}
		else
		{
			if (number == 2)
			{
				path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label2.GetComponent(typeof(UILabel))).text);
				// currentBodyTex is set before RefreshDirData, because RefreshDirData's call to
				// SetSelSprite moves the highlight to this slot. The path is taken first because
				// the labels are rebuilt there.
				currentBodyTex[truckSelection.currentTruck] = ((UILabel)label2.GetComponent(typeof(UILabel))).text;
			}
			else if (number == 3)
			{
				path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label3.GetComponent(typeof(UILabel))).text);
				currentBodyTex[truckSelection.currentTruck] = ((UILabel)label3.GetComponent(typeof(UILabel))).text;
			}
			else if (number == 4)
			{
				path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label4.GetComponent(typeof(UILabel))).text);
				currentBodyTex[truckSelection.currentTruck] = ((UILabel)label4.GetComponent(typeof(UILabel))).text;
			}
			else if (number == 5)
			{
				path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckSelection.currentTruck), "/"), ((UILabel)label5.GetComponent(typeof(UILabel))).text);
				currentBodyTex[truckSelection.currentTruck] = ((UILabel)label5.GetComponent(typeof(UILabel))).text;
			}
			RefreshDirData();
			Texture2D texture2D = null;
			byte[] data = null;
			data = System.IO.File.ReadAllBytes(path);
			// LoadImage replaces the 1024x1024 placeholder size with the size of the decoded
			// image.
			texture2D = new Texture2D(1024, 1024, TextureFormat.ETC_RGB4, false);
			texture2D.LoadImage(data);
			bodyMats[truckSelection.currentTruck].mainTexture = texture2D;
		}
	}

	/// <summary>
	/// Waits until the end of the frame, then saves only the current truck's entry.
	/// </summary>
	public virtual System.Collections.IEnumerator SavePPrefs()
	{
		yield return new WaitForEndOfFrame();
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Truck", truckSelection.currentTruck), "Tex"), currentBodyTex[truckSelection.currentTruck]);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Turns a saved skin name into a path in truckNumber's folder and applies it to the current
	/// truck's material. Any name other than the four Skin_0 to Skin_3 leaves path null,
	/// File.Exists then returns false, and the choice falls back to the default marker, which is
	/// then saved.
	/// </summary>
	public virtual void LoadPPTexture(string texNumber, int truckNumber)
	{
		string path = null;
		if (texNumber == "Skin_0.jpg")
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckNumber), "/"), "Skin_0.jpg");
		}
		else if (texNumber == "Skin_1.jpg")
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckNumber), "/"), "Skin_1.jpg");
		}
		else if (texNumber == "Skin_2.jpg")
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckNumber), "/"), "Skin_2.jpg");
		}
		else if (texNumber == "Skin_3.jpg")
		{
			path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), "truck"), truckNumber), "/"), "Skin_3.jpg");
		}
		if (System.IO.File.Exists(path))
		{
			Texture2D texture2D = null;
			byte[] data = null;
			data = System.IO.File.ReadAllBytes(path);
			texture2D = new Texture2D(1024, 1024, TextureFormat.ETC_RGB4, false);
			texture2D.LoadImage(data);
			bodyMats[truckSelection.currentTruck].mainTexture = texture2D;
		}
		else
		{
			currentBodyTex[truckSelection.currentTruck] = "GTS Default Texture";
			StartCoroutine(SavePPrefs());
		}
	}

	/// <summary>
	/// The first slot whose label equals the current choice, checked from label1 to label5, gets
	/// the only active marker. If no slot matches, the markers stay as they were.
	/// </summary>
	public virtual void SetSelSprite()
	{
		if (((UILabel)label1.GetComponent(typeof(UILabel))).text == currentBodyTex[truckSelection.currentTruck])
		{
			selSprite1.SetActive(true);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label2.GetComponent(typeof(UILabel))).text == currentBodyTex[truckSelection.currentTruck])
		{
			selSprite1.SetActive(false);
			selSprite2.SetActive(true);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label3.GetComponent(typeof(UILabel))).text == currentBodyTex[truckSelection.currentTruck])
		{
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(true);
			selSprite4.SetActive(false);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label4.GetComponent(typeof(UILabel))).text == currentBodyTex[truckSelection.currentTruck])
		{
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(true);
			selSprite5.SetActive(false);
		}
		else if (((UILabel)label5.GetComponent(typeof(UILabel))).text == currentBodyTex[truckSelection.currentTruck])
		{
			selSprite1.SetActive(false);
			selSprite2.SetActive(false);
			selSprite3.SetActive(false);
			selSprite4.SetActive(false);
			selSprite5.SetActive(true);
		}
	}

	/// <summary>
	/// Looks up the references by scene object name; the other methods use these fields without
	/// null checks, so this has to run before Start.
	/// </summary>
	public virtual void Main()
	{
		truckSelection = (TruckSelection)GetComponent(typeof(TruckSelection));
		debugLabel = (UILabel)GameObject.Find("Debug").GetComponent(typeof(UILabel));
		labelStatusDL = (UILabel)GameObject.Find("LabelStatusDL").GetComponent(typeof(UILabel));
		label1 = GameObject.Find("LabelMods1");
		label2 = GameObject.Find("LabelMods2");
		label3 = GameObject.Find("LabelMods3");
		label4 = GameObject.Find("LabelMods4");
		label5 = GameObject.Find("LabelMods5");
		// The URL text and its translator are both found among the children of the InputURL
		// object.
		labelURL = (UILabel)GameObject.Find("InputURL").GetComponentInChildren(typeof(UILabel));
		traductorURL = (LabelTraductorMenu)GameObject.Find("InputURL").GetComponentInChildren(typeof(LabelTraductorMenu));
		buttonApplyMods = (ButtonApplyMods)GameObject.Find("ButtonApplyMods").GetComponent(typeof(ButtonApplyMods));
		selSprite1 = GameObject.Find("SelSprite1");
		selSprite2 = GameObject.Find("SelSprite2");
		selSprite3 = GameObject.Find("SelSprite3");
		selSprite4 = GameObject.Find("SelSprite4");
		selSprite5 = GameObject.Find("SelSprite5");
		wifiSprite = (UISprite)GameObject.Find("WifiSprite").GetComponent(typeof(UISprite));
	}
}
