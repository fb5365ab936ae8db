/*
 * Sets a UILabel and traducedText from one of eight string arrays, chosen by the language name in
 * CargaPlayerPref. Any unmatched name falls back to English. selectedText indexes whichever array
 * is picked, so every array needs an entry at that index. SelectText changes the index and reruns
 * Start to apply it. Main must assign the CargaPlayerPref and label references first.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LabelTraductorSplash : MonoBehaviour
{
    private CargaPlayerPref cargaPlayerPref;
    private UILabel label;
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

    public virtual IEnumerator Start()
    {
        // Yielding once delays the lookup by a frame before the language is read.
        yield return typeof(WaitForEndOfFrame);
        var language = cargaPlayerPref.language;

        // Names are compared exactly, so a differently cased name such as "german" falls through
        // to English.
        if (language == "Spanish")
        {
            label.text = spanish[selectedText];
            traducedText = spanish[selectedText];
        }
        else if (language == "English")
        {
            label.text = english[selectedText];
            traducedText = english[selectedText];
        }
        else if (language == "Portuguese")
        {
            label.text = portugues[selectedText];
            traducedText = portugues[selectedText];
        }
        else if (language == "German")
        {
            label.text = german[selectedText];
            traducedText = german[selectedText];
        }
        else if (language == "Turkish")
        {
            label.text = turkish[selectedText];
            traducedText = turkish[selectedText];
        }
        else if (language == "French")
        {
            label.text = french[selectedText];
            traducedText = french[selectedText];
        }
        else if (language == "Italian")
        {
            label.text = italian[selectedText];
            traducedText = italian[selectedText];
        }
        else if (language == "Polish")
        {
            label.text = polish[selectedText];
            traducedText = polish[selectedText];
        }
        else
        {
            label.text = english[selectedText];
            traducedText = english[selectedText];
        }
    }

    public virtual void SelectText(int textNumber)
    {
        selectedText = textNumber;
        // Start is restarted as a coroutine, so the new text appears after its one-frame yield,
        // not at once.
        StartCoroutine(Start());
    }

    public virtual void Main()
    {
        cargaPlayerPref =
            (CargaPlayerPref) GameObject.Find("Main Camera").GetComponent(typeof(CargaPlayerPref));

        label = (UILabel) GetComponent(typeof(UILabel));
    }
}
