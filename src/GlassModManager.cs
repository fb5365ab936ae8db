/*
 * Applies a custom glass texture to each truck's material from files under
 * persistentDataPath/truckN/glass, where N is the truck's position in truckSelection.trucks. A
 * .pvr file is used before a .png, and with neither the original texture is put back. The PVR path
 * loads in a coroutine, the PNG path reads synchronously. Main must set truckSelection before
 * Start runs.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

[Serializable]
public class GlassModManager : MonoBehaviour
{
    TruckSelection truckSelection;
    public int headerSize;
    public Texture2D[] modSkin;
    public Material[] matOriginal;
    public Texture2D[] textOriginal;

    public virtual void Start()
    {
        LoadCustomSkins();
    }

    public virtual void LoadCustomSkins()
    {
        var counter = 0;

        // modSkin, matOriginal and textOriginal are indexed by this counter, so each needs at
        // least as many entries as there are trucks.
        foreach (var truck in truckSelection.trucks)
        {
            var filePath = Application.persistentDataPath + "/truck" + counter + "/glass/glass.pvr";
            var filPath = Application.persistentDataPath + "/truck" + counter + "/glass/glass.png";

            if (File.Exists(filePath))
            {
                StartCoroutine(LoadPVR("file://" + Application.persistentDataPath + "/truck" + counter + "/glass/glass.pvr", headerSize, counter));
            }
            else if (File.Exists(filPath))
            {
				LoadPNG(Application.persistentDataPath + "/truck" + counter + "/glass/glass.png", counter);
            }
			else
            {
                matOriginal[counter].mainTexture = textOriginal[counter];
            }

            counter++;
        }
    }

    public virtual IEnumerator LoadPVR(string url, int headerSize, int counter)
    {
        var www = new WWW(url);

        while (!www.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        byte[] textureBytes = new byte[www.size - headerSize];
        System.Buffer.BlockCopy(www.bytes, headerSize, textureBytes, 0, www.size - headerSize);

        // The bytes after the header are loaded as raw RGBA4444 data for a 512x512 texture with
        // mipmaps in linear space, so the file layout has to match that.
        modSkin[counter] = new Texture2D(512, 512, TextureFormat.RGBA4444, true, true);
        modSkin[counter].LoadRawTextureData(textureBytes);
        modSkin[counter].Apply();

        matOriginal[counter].mainTexture = modSkin[counter];
    }

	public virtual void LoadPNG(string fullPath, int counter)
	{
		byte[] texture = null;
			
		texture = File.ReadAllBytes (fullPath);
		// The 2x2 size is only a starting size; LoadImage resizes the texture to the PNG's
		// dimensions.
		modSkin[counter] = new Texture2D(2, 2);
		modSkin[counter].LoadImage (texture);
        
		matOriginal[counter].mainTexture = modSkin[counter];
	}

    public virtual void Main()
    {
        truckSelection = (TruckSelection) GetComponent(typeof(TruckSelection));
    }
}
