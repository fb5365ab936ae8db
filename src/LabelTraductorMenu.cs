/*
 * Same per-language label lookup as the in-game translator, but it reads the language from a
 * MenuManager taken from the object named "LevelManager". After the chosen entry is applied, an
 * empty entry is replaced by the English entry at the same index. A console message is printed
 * whenever the Polish array is shorter than the Spanish one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LabelTraductorMenu : MonoBehaviour
{
	private UILabel label;
	private MenuManager menuManager;
	
	public string[] spanish;
	public string[] english;
	public string[] portugues;
	public string[] german;
	public string[] turkish;
	public string[] french;
	public string[] italian;
	public string[] polish;
	
	public int selectedText;
	public string traducedText;
		
	public virtual IEnumerator Start ()
	{
		yield return null;
		switch (menuManager.language)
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
		default:
			label.text = english[selectedText];
			traducedText = english[selectedText];
			break;
		}
		// A blank slot, for example an empty Polish entry, falls back to English, so untranslated
		// entries still show text.
		if (traducedText == string.Empty)
		{
			label.text = english[selectedText];
			traducedText = english[selectedText];
		}
		// This compares array lengths only, so it does not catch empty strings inside an array of
		// full length.
		if (polish.Length < spanish.Length) print("Aca falta traducir");
	}
		
	public virtual void SelectText(int textNumber)
	{
		selectedText = textNumber;
		StartCoroutine(Start());
	}
	
	public virtual void Main()
	{
		label = (UILabel)GetComponent(typeof(UILabel));
		// The MenuManager component lives on the GameObject named "LevelManager", not on one named
		// "MenuManager".
		menuManager= (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
	}
}
