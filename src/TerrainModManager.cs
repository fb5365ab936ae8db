/*
 * Creates a terrain folder under the persistent data path, seeds three city name files there, and
 * puts player-supplied textures on the terrain materials. CreateDir copies any existing name into
 * jobManager.place and PlayerPrefs. LoadCustomSkins then fills five texture slots, each from a raw
 * .pvr file loaded over several frames by LoadPVR, else a .jpg decoded at once by LoadPNG, else
 * the texture kept in textOriginal.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;

[System.Serializable]
public class TerrainModManager : MonoBehaviour {

	public DirectoryInfo folderNew;
	/// <summary>
	/// Set in Main; CreateDir indexes jobManager.place, so Main has to run before Start whenever a
	/// city name file already exists.
	/// </summary>
	private JobManager jobManager;
	public string city1;
	public string city2;
	public string city3;
	public int headerSize;
	/// <summary>
	/// Needs at least five slots: terrain 0, grass 1, dirt 2, rocks 3, buildings 4.
	/// </summary>
	public Texture2D[] modSkin;
	/// <summary>
	/// Index 0 is the terrain material, 1 blends grass, dirt and rocks, 2 is the buildings
	/// material.
	/// </summary>
	public Material[] matOriginal;
	/// <summary>
	/// Fallbacks; dirt restores from index 3 and rocks from index 2, an order unlike modSkin's.
	/// </summary>
	public Texture2D[] textOriginal;
	
	public void Start () {
		CreateDir();
		LoadCustomSkins();
	}
	
	public void Main () {
		jobManager = (JobManager)GetComponent(typeof(JobManager));
	}
	
	public void CreateDir () {
		folderNew = new DirectoryInfo(Application.persistentDataPath + "/terrain");
		
		string pathCity1 = Application.persistentDataPath.ToString() +"/terrain/city1_Name.txt";
		string pathCity2 = Application.persistentDataPath.ToString() +"/terrain/city2_Name.txt";
		string pathCity3 = Application.persistentDataPath.ToString() +"/terrain/city3_Name.txt";
		
		var city1Name = Encoding.UTF8.GetBytes("Mombuca");
		var city2Name = Encoding.UTF8.GetBytes("Cardeal");
		var city3Name = Encoding.UTF8.GetBytes("Rafard");
		
		
		if(!folderNew.Exists)
			folderNew.Create();
			
		// A missing file is only created with the default name; city1, jobManager.place and
		// PlayerPrefs change only when the file already exists.
		if(!File.Exists(pathCity1))
			File.WriteAllBytes(pathCity1, city1Name);
		else
		{
			city1 = File.ReadAllText(pathCity1);
			jobManager.place[0] = city1;
			PlayerPrefs.SetString("City1Name", city1);
		}
		
		if(!File.Exists(pathCity2))
			File.WriteAllBytes(pathCity2, city2Name);
		else
		{
			city2 = File.ReadAllText(pathCity2);
			jobManager.place[1] = city2;
			PlayerPrefs.SetString("City2Name", city2);
		}
		
		if(!File.Exists(pathCity3))
			File.WriteAllBytes(pathCity3, city3Name);
		else
		{
			city3 = File.ReadAllText(pathCity3);
			jobManager.place[2] = city3;	
			PlayerPrefs.SetString("City3Name", city3);
		}
		
		PlayerPrefs.Save();
		
		
	}
	
	public void LoadCustomSkins () {
		
		// A .pvr file wins even when a .jpg of the same name is also present.
		if(File.Exists(Application.persistentDataPath + "/terrain/terrain.pvr"))
			StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/terrain/terrain.pvr", headerSize, 0, 0, "_MainTex", 1024, true));
		else
			if(File.Exists(Application.persistentDataPath + "/terrain/terrain.jpg"))
				LoadPNG(Application.persistentDataPath + "/terrain/terrain.jpg", 0, 0, "_MainTex");
			else
				matOriginal[0].mainTexture = textOriginal[0];
				
		if(File.Exists(Application.persistentDataPath + "/terrain/grass.pvr"))
			StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/terrain/grass.pvr", headerSize, 1, 1, "_Texture1", 512, true));
		else
			if(File.Exists(Application.persistentDataPath + "/terrain/grass.jpg"))
				LoadPNG(Application.persistentDataPath + "/terrain/grass.jpg", 1, 1, "_Texture1");
			else
				matOriginal[1].SetTexture("_Texture1", textOriginal[1]);
				
		if(File.Exists(Application.persistentDataPath + "/terrain/dirt.pvr"))
			StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/terrain/dirt.pvr", headerSize, 2, 1, "_Texture3", 512, true));
		else
			if(File.Exists(Application.persistentDataPath + "/terrain/dirt.jpg"))
				LoadPNG(Application.persistentDataPath + "/terrain/dirt.jpg", 2, 1, "_Texture3");
			else
				matOriginal[1].SetTexture("_Texture3", textOriginal[3]);
				
		if(File.Exists(Application.persistentDataPath + "/terrain/rocks.pvr"))
			StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/terrain/rocks.pvr", headerSize, 3, 1, "_Texture2", 512, true));
		else
			if(File.Exists(Application.persistentDataPath + "/terrain/rocks.jpg"))
				LoadPNG(Application.persistentDataPath + "/terrain/rocks.jpg", 3, 1, "_Texture2");
			else
				matOriginal[1].SetTexture("_Texture2", textOriginal[2]);
				
		if(File.Exists(Application.persistentDataPath + "/terrain/buildings.pvr"))
			StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/terrain/buildings.pvr", headerSize, 4, 2, "_MainTex", 1024, true));
		else
			if(File.Exists(Application.persistentDataPath + "/terrain/buildings.jpg"))
				LoadPNG(Application.persistentDataPath + "/terrain/buildings.jpg", 4, 2, "_MainTex");
			else
				matOriginal[2].mainTexture = textOriginal[4];
	}
	
	/// <summary>
	/// Polls the request once per frame, drops the first headerSize bytes and loads the rest as
	/// ETC_RGB4 data into a size by size linear texture. The remaining byte count must match that
	/// format, size and mip chain, and a file shorter than headerSize makes the array length
	/// negative and throws. Example: a 1000 byte file with headerSize 100 copies 900 bytes from
	/// offset 100.
	/// </summary>
	public IEnumerator LoadPVR (string url, int headerSize, int modSkinNro, int matOrigNro, string texId, int size, bool mipmaps) {
 
	    WWW www = new WWW(url);
	    while( !www.isDone )
	        yield return new WaitForEndOfFrame();
 
	    // Make a new byte array without the data from the header so that Unity will load the data into memory correctly
	    byte[] modifiedBytes = new byte[www.size - headerSize];
	    System.Buffer.BlockCopy( www.bytes, headerSize, modifiedBytes, 0, www.size - headerSize );
 
	    modSkin[modSkinNro] = new Texture2D(size, size, TextureFormat.ETC_RGB4, mipmaps, true);
	    //We NEED to use Apply otherwise the texture will just be white..
	    modSkin[modSkinNro].LoadRawTextureData(modifiedBytes);
	    modSkin[modSkinNro].Apply();
	    matOriginal[matOrigNro].SetTexture(texId, modSkin[modSkinNro]);
	}
	
	/// <summary>
	/// Reads the file synchronously; the 2 by 2 texture is a placeholder whose size and format
	/// LoadImage replaces with the decoded image's.
	/// </summary>
	public void LoadPNG(string fullPath, int modSkinNro, int matOrigNro, string texId) {
	    byte[] fileData;
	    fileData = File.ReadAllBytes(fullPath);
	    modSkin[modSkinNro] = new Texture2D(2, 2);
	    modSkin[modSkinNro].LoadImage(fileData); //..this will auto-resize the texture dimensions.
	    
	    matOriginal[matOrigNro].SetTexture(texId, modSkin[modSkinNro]);
	}
	
}
