using System;
using UnityEngine;

[Serializable]
public class NeverSleepScreen : MonoBehaviour
{
    //===FUNCTIONS===
    //This function is to disable the mobile adjust to sleep, this function is to maintain the screen constansly on:
        public virtual void Start()
        {
            // The value -1 means the screen never dims or sleeps while this component is active.
            Screen.sleepTimeout = -1;
        }

        public virtual void Main()
        {
        }
}
