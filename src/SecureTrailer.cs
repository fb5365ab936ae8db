/*
 * Declares a component with no behavior; its Main method is empty.
 */
using UnityEngine;

[System.Serializable]
public class SecureTrailer : MonoBehaviour
{
    public void Main()
    {

    }
}
