/*
 * Plays the configured FMOD peck event at this object's position.
 */
using UnityEngine;

public class PeckSoundScript : MonoBehaviour
{
    [FMODUnity.EventRef]
    public string peckSoundEvent;
    
     public void PeckSound () {
        FMODUnity.RuntimeManager.PlayOneShot(peckSoundEvent, transform.position);
     }
}
