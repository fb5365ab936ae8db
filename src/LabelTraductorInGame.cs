/*
 * Shows one translated string on the attached UILabel and keeps a copy in traducedText. Main
 * caches the label and the LevelManager found by object name. Start waits one frame, then picks
 * the array that matches LevelManager.language and reads entry selectedText from it. Any language
 * it does not recognise falls back to English. SelectText changes the index and runs the same
 * selection again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LabelTraductorInGame : MonoBehaviour
{
	[HideInInspector] public UILabel label;
	private LevelManager levelManager;
	
	public string[] spanish;
	public string[] english;
	public string[] portugues;
	public string[] german;
	public string[] turkish;
	public string[] french;
	public string[] italian;
	public string[] polish;
	
	/// <summary>
	/// Index into whichever language array is chosen; that array must have an entry at this index
	/// or the lookup throws.
	/// </summary>
	public int selectedText;
	public string traducedText;
		
	public virtual IEnumerator Start ()
	{
		// Reading the language is deferred by one frame, so label and traducedText only change
		// after that frame.
		yield return null;
		switch (levelManager.language)
		{
		case "Spanish":
			label.text = spanish[selectedText];
			traducedText = spanish[selectedText];
			break;
		case "English":
			label.text = english[selectedText];
			traducedText = english[selectedText];
			break;
		case "Portuguese":
			label.text = portugues[selectedText];
			traducedText = portugues[selectedText];
			break;
		case "German":
			label.text = german[selectedText];
			traducedText = german[selectedText];
			break;
		case "Turkish":
			label.text = turkish[selectedText];
			traducedText = turkish[selectedText];
			break;
		case "French":
			label.text = french[selectedText];
			traducedText = french[selectedText];
			break;
		case "Italian":
			label.text = italian[selectedText];
			traducedText = italian[selectedText];
			break;
		case "Polish":
			label.text = polish[selectedText];
			traducedText = polish[selectedText];
			break;
		// Any unmatched language string, for example "Japanese", uses the English entry at the
		// same index.
		default:
			label.text = english[selectedText];
			traducedText = english[selectedText];
			break;
		}
	}
	
	/// <summary>
	/// The label updates one frame after this call, because it restarts the Start coroutine and its
	/// initial yield.
	/// </summary>
	public virtual void SelectText (int textNumber)
	{
		selectedText = textNumber;
		StartCoroutine(Start());
	}
	
	public virtual void Main()
	{
		label = (UILabel)GetComponent(typeof(UILabel));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
	}
}
