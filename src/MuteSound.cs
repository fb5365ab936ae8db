using System;
using UnityEngine;

[Serializable]
public class MuteSound : MonoBehaviour
{
    //========VARIABLES========

    //This variable is for all of sounds of the player "Starter":
        public AudioSource[] audioSources;
        public CarSound carSound;

    //===FUNCTIONS===
    //This function is to mute music in player:
        public virtual void Mute()
        {
            if (GameObject.Find("Player"))
            {
                // FindObjectsOfType returns every active AudioSource in the scene, not only those
                // on the player, so the whole game goes silent.
                audioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

                foreach (var item in audioSources)
                {
                    item.volume = 0;
                    // The car sound is switched off separately because it is a script rather than
                    // one of the collected audio sources; it needs Main to have found it first.
                    carSound.enabled = false;
                }
            }
        }
    //This function is to unmute music in player:
        public virtual void UnMute()
        {
            // All sources come back at volume 1, so any volume they had before muting is lost.
            if (GameObject.Find("Player") && audioSources != null)
            {
                foreach (var item in audioSources)
                {
                    item.volume = 1;
                    // The array is cleared inside the loop, but the loop keeps walking the array
                    // it began with; afterwards a second UnMute does nothing until Mute collects
                    // the sources again.
                    audioSources = null;
                    carSound.enabled = true;
                }
            }
        }

        //This function execute all of sounds to mute in player:
        public virtual void Main()
        {
            //This is the tree to find the script "CarSound" to mute the carsound of the player "Starter":
            if (GameObject.Find("Player")) carSound = (CarSound)GameObject.Find("Player").GetComponent(typeof(CarSound));
        }
}
