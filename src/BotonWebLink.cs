/*
 * Opens the url set in the Inspector when the button is clicked; Main is empty.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonWebLink : MonoBehaviour
{
    public string url;

    public virtual void OnClick()
    {
        Application.OpenURL(url);
    }

    public virtual void Main()
    {
    }

}
