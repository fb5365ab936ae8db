/*
 * Declares a serializable Unity component whose only method, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class NoCollidable : MonoBehaviour
{
        public virtual void Main()
        {
        }
}
