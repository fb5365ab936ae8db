/*
 * Declares a component with no behavior; its Main method is empty.
 */
using UnityEngine;

[System.Serializable]
public class SecureTerrain : MonoBehaviour
{
    public void Main()
    {

    }
}
