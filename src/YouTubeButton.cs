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
		// SelectUrl calls Start right after assigning, so the choice is overwritten with urls[0];
		// any urlNumber outside the array throws.
		selectedUrl = urls[urlNumber];
		this.Start();
	}
	
	public virtual void Main()
	{
	}

}
