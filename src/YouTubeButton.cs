using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

/// <summary>
/// Opens the selected link on press. urls must hold at least one entry.
/// </summary>
[Serializable]
public class YouTubeButton : MonoBehaviour
{
	public string[] urls;
	public string selectedUrl;
	public bool pressed;
	
	public YouTubeButton()
	{
	}
	
	public virtual void Start()
	{
		// Start resets the selection to urls[0].
		selectedUrl = urls[0];
	}
	
	public virtual void OnPress(object isPressed)
	{
		this.pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			Application.OpenURL(selectedUrl);
		}
	}
	
	public virtual void SelectUrl(int urlNumber)
	{
		// Start resets the selection first, then the chosen link replaces it; any urlNumber outside
		// the array throws.
		this.Start();
		selectedUrl = urls[urlNumber];
	}
	
	public virtual void Main()
	{
	}

}
