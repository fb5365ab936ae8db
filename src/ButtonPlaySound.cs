/*
 * Plays soundToPlay on press down; with no sound assigned the press does nothing, and Main is
 * empty.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonPlaySound : MonoBehaviour {
    public AudioSource soundToPlay;
    public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
			if (soundToPlay)
				soundToPlay.Play();
	}

	public void Main()
	{
	}
}
